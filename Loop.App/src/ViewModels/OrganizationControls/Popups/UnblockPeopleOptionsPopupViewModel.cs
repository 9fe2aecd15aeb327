/*
 * Gives the shared options popup its unblock wording. The confirmation title and button come from
 * the UnblockPerson resource, and the message comes from UnblockPersonConfirmationFormat with the
 * person's name filled in.
 */
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.OrganizationControls.Popups
{
    /// <summary>
    /// The options on a blocked person: unblocking them.
    /// </summary>
    public class UnblockPeopleOptionsPopupViewModel : UserOptionsPopupViewModel
    {
        public UnblockPeopleOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public IAsyncCommand UnblockPersonCommand => ActionCommand;

        /// <summary>
        /// Returning parameters that contain this action type's name make the base class close this
        /// popup.
        /// </summary>
        protected override ConfirmationPopupActionType ActionType => ConfirmationPopupActionType.UnblockPerson;

        protected override string ActionTitleKey => "UnblockPerson";

        protected override string ActionMessageKey => "UnblockPersonConfirmationFormat";
    }
}
