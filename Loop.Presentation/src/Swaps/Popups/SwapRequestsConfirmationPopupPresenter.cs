/*
 * Passes the four injected services straight to BasePresenter and, when Setup is called, keeps the
 * given view model as its confirmation-popup interface for later use.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Swaps.Popups
{
    public class SwapRequestsConfirmationPopupPresenter : BasePresenter, ISwapRequestsConfirmationPopupPresenter
    {
        /// <summary>
        /// Assigned only in Setup, so it stays null until Setup has run.
        /// </summary>
        private ISwapRequestsConfirmationPopupViewModel _viewModel;

        public SwapRequestsConfirmationPopupPresenter(IConnectivityService connectivityService, ILocalizationService localizationService,
                                                      IDeviceService deviceService, IToastService toastService)
            : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // A vm that does not implement the interface makes this cast throw
            // InvalidCastException, while a null vm is accepted and leaves the field null.
            _viewModel = (ISwapRequestsConfirmationPopupViewModel)vm;
        }
    }
}
