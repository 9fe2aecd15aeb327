/*
 * Gives the shared options popup its wording for removing a controller. The confirmation title and
 * button come from the RemoveController resource, and the message comes from
 * RemoveControllerConfirmationFormat with the controller's name filled in.
 */
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.OrganizationControls.Popups
{
    /// <summary>
    /// The options on a controller: removing them from the controllers.
    /// </summary>
    public class ControllerOptionsPopupViewModel : UserOptionsPopupViewModel
    {
        public ControllerOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public IAsyncCommand RemoveControllerCommand => ActionCommand;

        /// <summary>
        /// The base class closes this popup once parameters come back holding this action type's
        /// name.
        /// </summary>
        protected override ConfirmationPopupActionType ActionType => ConfirmationPopupActionType.RemoveController;

        protected override string ActionTitleKey => "RemoveController";

        protected override string ActionMessageKey => "RemoveControllerConfirmationFormat";
    }
}
