/*
 * Presenter for the swaps summary screen that hands its four services to BasePresenter and keeps
 * the view model it receives in Setup.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Swaps.SwapsSummary
{
    public class SwapsSummaryPresenter : BasePresenter, ISwapsSummaryPresenter
    {
        private ISwapsSummaryViewModel _viewModel;

        public SwapsSummaryPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // The explicit cast throws InvalidCastException if vm is not an
            // ISwapsSummaryViewModel, and _viewModel stays null until Setup runs.
            _viewModel = (ISwapsSummaryViewModel)vm;
        }
    }
}
