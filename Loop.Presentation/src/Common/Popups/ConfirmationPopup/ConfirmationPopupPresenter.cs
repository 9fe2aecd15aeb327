/*
 * Connects the confirmation popup's presenter to its view model. Construction only forwards
 * services to BasePresenter, and the typed view model is stored later, when Setup runs.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Common.Popups.ConfirmationPopup
{
    public class ConfirmationPopupPresenter : BasePresenter, IConfirmationPopupPresenter
    {
        private IConfirmationPopupViewModel _viewModel;

        /// <summary>
        /// The presenter adds no state of its own here; all four services go straight to the base
        /// constructor.
        /// </summary>
        public ConfirmationPopupPresenter(
            IConnectivityService connectivityService, 
            ILocalizationService localizationService, 
            IDeviceService deviceService, 
            IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // A mismatched view model fails at this cast rather than on later use, while null is
            // accepted.
            _viewModel = (IConfirmationPopupViewModel)vm;
        }
    }
}
