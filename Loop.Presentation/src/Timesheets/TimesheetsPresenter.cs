/*
 * Presenter for the timesheets screen. It adds nothing to BasePresenter except storing the view
 * model it is set up with, as an ITimesheetsViewModel.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Timesheets
{
    public class TimesheetsPresenter : BasePresenter, ITimesheetsPresenter
    {
        private ITimesheetsViewModel _viewModel;

        public TimesheetsPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService)
            : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        /// <summary>
        /// The cast throws for any other view model.
        /// </summary>
        protected override void Setup(IViewModel vm)
        {
            _viewModel = (ITimesheetsViewModel)vm;
        }
    }
}
