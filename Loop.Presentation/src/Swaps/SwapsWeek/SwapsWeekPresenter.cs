/*
 * Stores the view model given to Setup as ISwapsWeekViewModel, and passes its four services
 * unchanged to the base presenter.
 */
namespace Loop.Presentation.Swaps.SwapsWeek
{
    using Loop.Core.Abstractions;
    using Loop.Presentation.Abstractions;
    using Loop.Presentation.Services;

    public class SwapsWeekPresenter : BasePresenter, ISwapsWeekPresenter
    {
        /// <summary>
        /// Null until Setup runs.
        /// </summary>
        private ISwapsWeekViewModel _viewModel;

        public SwapsWeekPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService)
        : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // The cast throws InvalidCastException for any other view model type, while null
            // passes through as null.
            this._viewModel = (ISwapsWeekViewModel)vm;
        }
    }
}
