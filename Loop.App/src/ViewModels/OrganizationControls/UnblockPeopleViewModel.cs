/*
 * Fills in the hooks of AdminPanelUsersViewModel for blocked people. The search asks only for
 * blocked users, and a tap runs the base's options command with the unblock popup route and
 * parameter key. The action sent is an unblock for the user in the organisation held in
 * CustomerId. People and UnblockPersonCommand are the base's Users and ShowOptionsCommand under
 * other names.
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
    /// The people of one organisation who are blocked; one is unblocked through its options.
    /// </summary>
    public class UnblockPeopleViewModel : AdminPanelUsersViewModel
    {
        public UnblockPeopleViewModel(INavigationService navigationService,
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

        public IAsyncCommand<UserProfileSummary> UnblockPersonCommand => ShowOptionsCommand;

        /// <summary>
        /// A new options object is made on each read, always with Blocked set.
        /// </summary>
        protected override UserSearchOptions SearchOptions => new UserSearchOptions { Blocked = true };

        protected override string OptionsPopupRoute => NavigationRoutes.UnblockPeopleOptionsPopup;

        protected override string ActionKey => NavigationParameterKeys.UnblockPerson;

        /// <summary>
        /// CustomerId comes from the base class; the call goes straight to the admin panel service
        /// with the given token.
        /// </summary>
        protected override Task<CommandResult<CommandResponse>> SendActionAsync(int userId, CancellationToken cancellationToken) =>
            AdminPanelService.UnblockUser(CustomerId, userId, cancellationToken);
    }
}
