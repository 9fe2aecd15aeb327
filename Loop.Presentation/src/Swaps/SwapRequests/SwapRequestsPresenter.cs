/*
 * Gives the swap requests screen the shared presenter behaviour of its base, built from the
 * connectivity, localization, device and toast services, and stores the view model typed as this
 * screen's interface in Setup.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Swaps.SwapRequests
{
    public class SwapRequestsPresenter : BasePresenter, ISwapRequestsPresenter
    {
        private ISwapRequestsViewModel _viewModel;

        public SwapRequestsPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService)
            : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            _viewModel = (ISwapRequestsViewModel)vm;
        }
    }
}
