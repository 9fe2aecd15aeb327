/*
 * Lists the organisation's abuse report team by searching with AbuseReportTeam set, and each row
 * opens the moderator options popup. When that popup returns a person under the RemoveModerator
 * key, RemoveAbuseReportTeamMember is called for CustomerId. AddCommand opens the add-moderators
 * screen and passes CustomerId under the Id key.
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
    /// The moderators (the abuse report team) of one organisation: more are added on their own
    /// screen, and one is removed through its options.
    /// </summary>
    public class ManageModeratorsViewModel : AdminPanelUsersViewModel
    {
        private IAsyncCommand _addCommand;

        public ManageModeratorsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IAdminPanelService adminPanelService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager,
                adminPanelService, popupNavigationService)
        {
        }

        public ObservableRangeCollection<UserProfileSummary> Moderators => Users;

        public IAsyncCommand<UserProfileSummary> ShowMoreOptionsCommand => ShowOptionsCommand;

        /// <summary>
        /// The id passed is the one read on this page's New navigation; before that it is still
        /// zero.
        /// </summary>
        public IAsyncCommand AddCommand => _addCommand ??= new AsyncCommand(
            async () => { await NavigateAsync(NavigationRoutes.AddModerators, new NavigationParameters { { NavigationParameterKeys.Id, CustomerId } }); },
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// A new instance each read, so the Take set by the base class stays with one request only.
        /// </summary>
        protected override UserSearchOptions SearchOptions => new UserSearchOptions { AbuseReportTeam = true };

        protected override string OptionsPopupRoute => NavigationRoutes.ModeratorOptionsPopup;

        /// <summary>
        /// The person is acted on only if the return navigation carries a non-null value under this
        /// key.
        /// </summary>
        protected override string ActionKey => NavigationParameterKeys.RemoveModerator;

        /// <summary>
        /// When the call and its response both report success, the moderator leaves Moderators and
        /// the skip offset drops by one; otherwise the errors are shown.
        /// </summary>
        protected override Task<CommandResult<CommandResponse>> SendActionAsync(int userId, CancellationToken cancellationToken) =>
            AdminPanelService.RemoveAbuseReportTeamMember(CustomerId, userId, cancellationToken);
    }
}
