/*
 * Plugs one organisation into the shared pages list. ReadParameters keeps the organisation Id from
 * the TrustId parameter. Each fetch asks the admin panel service for that organisation's pages,
 * using the base's paging and SearchTerm. Opening a page passes the admin and moderator flags
 * along with the organisation Id.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.AdminPanel;
using Loop.Core.Social.Dto;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages
{
    /// <summary>
    /// The pages of one organisation as its moderator sees them, searchable; a page opens its
    /// newsfeed in moderator mode.
    /// </summary>
    public class ModeratingPagesViewModel : PagesListViewModel
    {
        private int _customerId;
        private readonly IAdminPanelService _adminPanelService;

        public ModeratingPagesViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IAdminPanelService adminPanelService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _adminPanelService = adminPanelService;
        }

        protected override void ReadParameters(INavigationParameters parameters)
        {
            // TrustId is the key that SelectSingleTrustViewModel sends the chosen organisation
            // under.
            _customerId = parameters.GetValue<int>(NavigationParameterKeys.TrustId);
        }

        /// <summary>
        /// skip and take come from the base class's paging; the search term is passed through
        /// unchanged.
        /// </summary>
        protected override async Task<QueryResult<UserPageSummaryCollection>> FetchAsync(int skip, int take, CancellationToken cancellationToken) =>
            await _adminPanelService.GetPagesForCustomerAsync(_customerId, skip, take, SearchTerm, cancellationToken);

        /// <summary>
        /// Both IsAdminOrModerator and IsModeratorMode are set, and CustomerId tells the newsfeed
        /// which organisation is being moderated.
        /// </summary>
        protected override INavigationParameters NewsfeedParameters(UserPageSummary page) => new NavigationParameters
        {
            { NavigationParameterKeys.SelectedPageId, page.Id },
            { NavigationParameterKeys.IsAdminOrModerator, true },
            { NavigationParameterKeys.IsModeratorMode, true },
            { NavigationParameterKeys.CustomerId, _customerId }
        };
    }
}
