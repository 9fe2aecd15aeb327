/*
 * Gives the sent request details screen the shared presenter behaviour of its base, built from the
 * connectivity, localization, device and toast services, and stores the view model typed as this
 * screen's interface in Setup.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Swaps.SentSwapRequestDetails
{
    public class SentSwapRequestDetailsPresenter : BasePresenter, ISentSwapRequestDetailsPresenter
    {
        private ISentSwapRequestDetailsViewModel _viewModel;

        public SentSwapRequestDetailsPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService)
            : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            _viewModel = (ISentSwapRequestDetailsViewModel)vm;
        }
    }
}
