/*
 * Loads, in pages, the groups the current user administers or belongs to, and opens a chosen
 * group's newsfeed. Fetching happens only on a fresh navigation, not when the page is returned to,
 * and only while online. Each fetch marks the first group of the returned page, then either
 * appends the page or replaces the list on refresh. It also updates the paging state held by the
 * base class.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Common.Enums;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Groups;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups
{
    public class MyGroupsViewModel : BaseCollectionViewModel
    {

        private ObservableRangeCollection<ApiGroup> _groups;
        private IAsyncCommand<ApiGroup> _navigateToGroupTimelineCommand;
        private readonly IGroupService _groupService;

        public MyGroupsViewModel(INavigationService navigationService, ILocalizationService localizationService, IConnectivityService connectivityService, ICancellationTokenManager cancellationTokenManager, IGroupService groupService) : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _groupService = groupService;
            Groups = new ObservableRangeCollection<ApiGroup>();
        }

        public IAsyncCommand<ApiGroup> NavigateToGroupTimelineCommand =>
            this._navigateToGroupTimelineCommand ?? (this._navigateToGroupTimelineCommand =
             new AsyncCommand<ApiGroup>(async (arg) => { await NavigateToGroupAsync(arg); },
                 arg => CanNavigate).ObservesProperty(() => CanNavigate));

        public ObservableRangeCollection<ApiGroup> Groups
        {
            get { return _groups; }
            set { SetProperty(ref _groups, value); }
        }
        

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Returning to this page from another keeps the loaded list instead of fetching again.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                await GetItemsAsync();
            }
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;
            // When offline, nothing is requested, and the skip count and empty flag keep their
            // previous values.
            if (IsInternetConnected)
            {
                var response = await _groupService.GetGroupsAsync(new[] { GroupMembershipStatus.Admin, GroupMembershipStatus.Member }, NumberOfItemsToSkip, NumberOfItemsToFetch, string.Empty, GetCancellationToken(nameof(GetItemsAsync)));
                if (response.IsSuccess && response.Data != null)
                {
                    var firstGroupForUser = response.Data.FirstOrDefault();
                    if (firstGroupForUser != null)
                    {
                        // IsFirst is set on the first item of each returned page, so once several
                        // pages are loaded more than one group carries it.
                        firstGroupForUser.IsFirst = true;
                    }

                    if (refresh)
                    {
                        Groups.ReplaceRange(response.Data);
                    }
                    else
                    {
                        Groups.AddRange(response.Data);
                    }
                    SetRemainingItemsThreshold(response.Data);
                }
                // Here the skip value is a page count: 40 loaded groups with a page size of 20
                // give 2. NumberOfItemsToFetch must be non-zero, or this division throws
                // DivideByZeroException.
                NumberOfItemsToSkip = Groups.Count / NumberOfItemsToFetch;
                IsEmpty = !Groups.Any();
            }
       
            IsBusy = false;
        }

        private async Task NavigateToGroupAsync(ApiGroup group)
        {
            // Tapping a group while offline does nothing, and no message is shown.
            if (IsInternetConnected)
            {
                var navigationRoute = NavigationRoutes.GroupNewsfeed;
                var parameters = new NavigationParameters
                {
                    { NavigationParameterKeys.SelectedGroupId, group.Id },
                };

                await NavigateAsync(navigationRoute, parameters);
            }
        }
    }
}
