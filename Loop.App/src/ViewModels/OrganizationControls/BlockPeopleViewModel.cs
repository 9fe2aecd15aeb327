/*
 * Fills in the shared admin user list for blocking. The server is asked for people of the
 * organisation who are not blocked, and each row's command opens the block options popup. When
 * that popup returns a person under the BlockPerson key, BlockUser is sent for that person in
 * CustomerId.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.AdminPanel;
using Loop.Core.Social.Dto;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.OrganizationControls
{
    /// <summary>
    /// The people of one organisation who are not blocked; one is blocked through its options.
    /// </summary>
    public class BlockPeopleViewModel : AdminPanelUsersViewModel
    {
        public BlockPeopleViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IAdminPanelService adminPanelService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager,
                adminPanelService, popupNavigationService)
        {
        }

        public ObservableRangeCollection<UserProfileSummary> People => Users;

        public IAsyncCommand<UserProfileSummary> BlockPersonCommand => ShowOptionsCommand;

        /// <summary>
        /// A new options object on every read, so the Take that the base class writes onto it does
        /// not carry over to the next request.
        /// </summary>
        protected override UserSearchOptions SearchOptions => new UserSearchOptions { UnBlocked = true };

        protected override string OptionsPopupRoute => NavigationRoutes.BlockPeopleOptionsPopup;

        /// <summary>
        /// On a return navigation the base class looks for the person under this key and acts only
        /// when the value is not null.
        /// </summary>
        protected override string ActionKey => NavigationParameterKeys.BlockPerson;

        /// <summary>
        /// On success the base class removes the person from People; otherwise it shows the errors
        /// and the list stays unchanged.
        /// </summary>
        protected override Task<CommandResult<CommandResponse>> SendActionAsync(int userId, CancellationToken cancellationToken) =>
            AdminPanelService.BlockUser(CustomerId, userId, cancellationToken);
    }
}
