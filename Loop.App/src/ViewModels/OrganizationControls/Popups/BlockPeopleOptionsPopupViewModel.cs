/*
 * Gives the shared options popup its block wording. The confirmation title and button come from
 * the BlockPerson resource, and the message comes from BlockPersonConfirmationFormat with the
 * person's name filled in.
 */
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.OrganizationControls.Popups
{
    /// <summary>
    /// The options on a person: blocking them.
    /// </summary>
    public class BlockPeopleOptionsPopupViewModel : UserOptionsPopupViewModel
    {
        public BlockPeopleOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        /// <summary>
        /// Asks for confirmation first; nothing is sent from this popup itself.
        /// </summary>
        public IAsyncCommand BlockPersonCommand => ActionCommand;

        protected override ConfirmationPopupActionType ActionType => ConfirmationPopupActionType.BlockPerson;

        protected override string ActionTitleKey => "BlockPerson";

        protected override string ActionMessageKey => "BlockPersonConfirmationFormat";
    }
}
