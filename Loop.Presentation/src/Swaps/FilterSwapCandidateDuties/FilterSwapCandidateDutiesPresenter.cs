/*
 * Passes its four services straight to the base presenter and, when Setup runs, keeps the given
 * view model as the filter view model interface.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Swaps.FilterSwapCandidateDuties
{
    public class FilterSwapCandidateDutiesPresenter : BasePresenter, IFilterSwapCandidateDutiesPresenter
    {
        /// <summary>
        /// Stays null until Setup assigns it.
        /// </summary>
        private IFilterSwapCandidateDutiesViewModel _viewModel;
        public FilterSwapCandidateDutiesPresenter(IConnectivityService connectivityService,
            ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) : base(
            connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // The explicit cast throws InvalidCastException if vm doesn't implement
            // IFilterSwapCandidateDutiesViewModel; a null vm passes the cast and leaves the field
            // null.
            _viewModel = (IFilterSwapCandidateDutiesViewModel) vm;
        }
    }
}
