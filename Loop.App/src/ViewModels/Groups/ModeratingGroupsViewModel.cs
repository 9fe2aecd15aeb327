/*
 * Loads and pages the groups belonging to one customer id from the admin panel service, and lets
 * the user open a group's newsfeed in moderator mode. Navigating to the page reads the customer id
 * from the TrustId parameter and fetches the first page. Later pages append to the list, a refresh
 * replaces it, and a search clears it before the base search runs. Paging state lives in the base
 * class, and NumberOfItemsToSkip is reset to the loaded item count after each fetch.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Groups;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core;
using Loop.Core.Abstractions;
using Loop.Core.Social.AdminPanel;
using Loop.Core.Social.Dto;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups
{
    public class ModeratingGroupsViewModel : BaseCollectionViewModel
    {
        /// <summary>
        /// Customer id sent with every fetch. It stays 0 until a TrustId parameter arrives, and
        /// keeps its last value if a later navigation omits that parameter.
        /// </summary>
        private int _customerId;
        private ObservableRangeCollection<GroupSummary> _groups;
        private IAsyncCommand<GroupSummary> _navigateToGroupTimelineCommand;
        private readonly IAdminPanelService _adminPanelService;

        public ModeratingGroupsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IAdminPanelService adminPanelService)
            : base(
                navigationService,
                localizationService,
                connectivityService,
                cancellationTokenManager)
        {
            _adminPanelService = adminPanelService;
            Groups = new ObservableRangeCollection<GroupSummary>();
        }

        public ObservableRangeCollection<GroupSummary> Groups
        {
            get { return _groups; }
            set { SetProperty(ref _groups, value); }
        }

        /// <summary>
        /// Built once on first access. Execution is blocked while CanNavigate is false, and the
        /// command re-queries that flag whenever CanNavigate changes.
        /// </summary>
        public IAsyncCommand<GroupSummary> NavigateToGroupTimelineCommand =>
            _navigateToGroupTimelineCommand ?? (_navigateToGroupTimelineCommand =
                new AsyncCommand<GroupSummary>(async (arg) => { await NavigateToGroupAsync(arg); },
                        arg => CanNavigate).ObservesProperty(() => CanNavigate));


        public override async void OnNavigatedTo(INavigationParameters navigationParameters)
        {
            if (navigationParameters.TryGetValue(NavigationParameterKeys.TrustId, out int trustId))
            {
                _customerId = trustId;
            }

            await GetItemsAsync(false);
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;
            var response = await _adminPanelService.GetGroupsForCustomerAsync(_customerId, NumberOfItemsToSkip,
                NumberOfItemsToFetch, SearchTerm, GetCancellationToken($"{nameof(GetItemsAsync)}"));
            // A failed response or a page with no Groups leaves the list untouched, but the skip
            // count and empty flag below are still recomputed.
            if (response.IsSuccess)
            {
                if (response.Data?.Groups != null)
                {
                    if (refresh)
                    {
                        Groups.ReplaceRange(response.Data.Groups);
                    }
                    else
                    {
                        Groups.AddRange(response.Data.Groups);
                    }
                    // The threshold is derived from the page just received, not from the whole
                    // list.
                    SetRemainingItemsThreshold(response.Data?.Groups?.ToList());
                }
            }

            // Skip counts items, not pages: with 20 groups loaded, the next request skips 20.
            NumberOfItemsToSkip = Groups.Count;
            IsEmpty = !Groups.Any();
            IsBusy = false;
        }


        public override async Task SearchItemsAsync(string text)
        {
            // The loaded groups are emptied before the search text is handed to the base
            // implementation.
            Groups.Clear();

            await base.SearchItemsAsync(text);
        }

        private async Task NavigateToGroupAsync(GroupSummary group)
        {
            var navigationRoute = NavigationRoutes.GroupNewsfeed;
            // The selected group's id and the Moderator view mode are both passed to the newsfeed
            // route.
            var parameters = new NavigationParameters
            {
                {NavigationParameterKeys.SelectedGroupId, group.Id},
                {NavigationParameterKeys.GroupViewingMode, GroupViewMode.Moderator}
            };

            await NavigateAsync(navigationRoute, parameters);
        }
    }
}
