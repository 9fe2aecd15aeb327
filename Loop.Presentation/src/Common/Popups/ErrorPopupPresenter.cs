/*
 * Error-popup presenter following the same pattern as the other popups. It forwards its services
 * to BasePresenter and captures its typed view model in Setup.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Common.Popups
{
    public class ErrorPopupPresenter : BasePresenter, IErrorPopupPresenter
    {
        private IErrorPopupViewModel _viewModel;

        public ErrorPopupPresenter(
            IConnectivityService connectivityService, 
            ILocalizationService localizationService, 
            IDeviceService deviceService, 
            IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        /// <summary>
        /// Setup narrows the general IViewModel to this popup's interface, so the presenter can use
        /// the popup-specific members of the view model.
        /// </summary>
        protected override void Setup(IViewModel vm)
        {
            _viewModel = (IErrorPopupViewModel)vm;
        }
    }
}
