/*
 * Gives the shared options popup its wording for removing a moderator. The confirmation title and
 * button come from the RemoveModerator resource, and the message comes from
 * RemoveModeratorConfirmationFormat with the moderator's name filled in.
 */
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.OrganizationControls.Popups
{
    /// <summary>
    /// The options on a moderator: removing them from the moderators.
    /// </summary>
    public class ModeratorOptionsPopupViewModel : UserOptionsPopupViewModel
    {
        public ModeratorOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public IAsyncCommand RemoveModeratorCommand => ActionCommand;

        /// <summary>
        /// The base class closes this popup when the parameters that come back contain this action
        /// type's name.
        /// </summary>
        protected override ConfirmationPopupActionType ActionType => ConfirmationPopupActionType.RemoveModerator;

        protected override string ActionTitleKey => "RemoveModerator";

        protected override string ActionMessageKey => "RemoveModeratorConfirmationFormat";
    }
}
