/*
 * Hands its four services to BasePresenter unchanged and, once Setup runs, holds the view model
 * typed as the received swap request details interface.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Swaps.ReceivedSwapRequestDetails
{
    public class ReceivedSwapRequestDetailsPresenter : BasePresenter, IReceivedSwapRequestDetailsPresenter
    {
        /// <summary>
        /// Null until Setup assigns it; nothing else in this class writes it.
        /// </summary>
        private IReceivedSwapRequestDetailsViewModel _viewModel;

        public ReceivedSwapRequestDetailsPresenter(IConnectivityService connectivityService, ILocalizationService localizationService,
                                                   IDeviceService deviceService, IToastService toastService)
            : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // The cast throws InvalidCastException for a view model of another type, but a null
            // argument passes through and stores null.
            _viewModel = (IReceivedSwapRequestDetailsViewModel)vm;
        }
    }
}
