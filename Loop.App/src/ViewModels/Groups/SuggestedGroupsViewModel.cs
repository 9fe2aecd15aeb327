/*
 * Lists groups suggested to the user, page by page, and handles opening or joining one. A fresh
 * navigation creates the collection, hands that same instance to the suggestions model and loads
 * the first page. A RefreshMyGroups flag from a returning page reloads from the start and is
 * remembered, so leaving this page passes the flag on to the previous page. Joining a private
 * group goes to the PIN page. A public group is accepted through the suggestions model, which then
 * opens its newsfeed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Groups;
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
    public class SuggestedGroupsViewModel : BaseCollectionViewModel, IBackButtonAware
    {
        /// <summary>
        /// Set only from the RefreshMyGroups parameter. Once true, it stays true until a later
        /// navigation supplies false, so back navigations keep forwarding the flag.
        /// </summary>
        private bool _needRefresh;
        private ObservableRangeCollection<ApiGroup> _suggestedGroups;
        private IAsyncCommand<ApiGroup> _navigateToGroupTimelineCommand;
        private IAsyncCommand<ApiGroup> _acceptGroupInvitationCommand;
        private readonly IGroupService _groupService;
        private readonly IGroupSuggestionsModel _groupSuggestionsModel;

        public SuggestedGroupsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IGroupService groupService,
            IGroupSuggestionsModel groupSuggestionsModel)
            : base(navigationService, localizationService,
                  connectivityService, cancellationTokenManager)
        {
            _groupService = groupService;
            _groupSuggestionsModel = groupSuggestionsModel;
            // Registered under the same name that is passed to GetCancellationToken when accepting
            // an invitation.
            CancellationTokenManager.AddCancellationToken($"{nameof(AcceptGroupInvitationAsync)}");
        }

        public bool NeedsUserConfirmationToNavigateBack { get; set; }

        public IAsyncCommand<ApiGroup> NavigateToGroupTimelineCommand =>
            _navigateToGroupTimelineCommand ?? (_navigateToGroupTimelineCommand =
                new AsyncCommand<ApiGroup>(async (arg) => { await NavigateToGroupAsync(arg); },
                        arg => CanNavigate).ObservesProperty(() => CanNavigate));

        /// <summary>
        /// The command re-checks IsBusy each time it changes, so it is disabled while a load is
        /// running.
        /// </summary>
        public IAsyncCommand<ApiGroup> AcceptGroupInvitationCommand => _acceptGroupInvitationCommand ??
                                                                       (_acceptGroupInvitationCommand =
                                                                           new AsyncCommand<ApiGroup>(async (item) =>
                                                                               {
                                                                                   await AcceptGroupInvitationAsync(
                                                                                       item);
                                                                               },
                                                                               (item) => !IsBusy)
                                                                               .ObservesProperty(() => IsBusy));

        public ObservableRangeCollection<ApiGroup> SuggestedGroups
        {
            get => _suggestedGroups;
            set => SetProperty(ref _suggestedGroups, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                SuggestedGroups = new ObservableRangeCollection<ApiGroup>();
                // The model receives this exact collection instance along with the view model
                // itself.
                _groupSuggestionsModel.Initialize(SuggestedGroups, this);
                await GetItemsAsync();
            }

            // Checked on every navigation, so a fresh navigation that also carries the flag loads
            // the first page and then reloads it with a replace.
            if (parameters.TryGetValue(NavigationParameterKeys.RefreshMyGroups, out bool needRefresh))
            {
                _needRefresh = needRefresh;
                if (_needRefresh)
                {
                    // Resetting skip before a refresh makes the request start from the first page,
                    // and ReplaceRange then drops the old items.
                    NumberOfItemsToSkip = 0;
                    await GetItemsAsync(true);
                }
            }
        }

        public async Task<bool> OnBackButtonPress()
        {
            // Routes the back press through the override below so the refresh flag is forwarded.
            // The result is always true.
            await NavigateBackAsync();
            return true;
        }

        public override async Task NavigateBackAsync(INavigationParameters parameters = null)
        {
            if (_needRefresh)
            {
                // A caller's parameters are kept and the refresh flag is added to them; if there
                // are none, a new set is created.
                parameters ??= new NavigationParameters();
                parameters.Add(NavigationParameterKeys.RefreshMyGroups,true);

                await base.NavigateBackAsync(parameters);
            }
            else
            {
                await base.NavigateBackAsync();
            }
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;
            if (IsInternetConnected)
            {
                var response = await _groupService.GetGroupsAsync(new[] { GroupMembershipStatus.Suggested }, NumberOfItemsToSkip, NumberOfItemsToFetch,
                    string.Empty, GetCancellationToken($"{nameof(GetItemsAsync)}"));
                if (response.IsSuccess && response.Data != null)
                {
                    var firstGroupForUser = response.Data.FirstOrDefault();
                    if (firstGroupForUser != null)
                    {
                        firstGroupForUser.IsFirst = true;
                    }

                    if (refresh)
                    {
                        SuggestedGroups.ReplaceRange(response.Data);
                    }
                    else
                    {
                        SuggestedGroups.AddRange(response.Data);
                    }
                    SetRemainingItemsThreshold(response.Data);
                }

                // Skip is a page count here: 25 suggestions with a page size of 10 give 2.
                NumberOfItemsToSkip = SuggestedGroups.Count / NumberOfItemsToFetch;
                IsEmpty = !SuggestedGroups.Any();
            }

            IsBusy = false;
        }

        private async Task NavigateToGroupAsync(ApiGroup group)
        {
            var navigationRoute = NavigationRoutes.GroupNewsfeed;
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.SelectedGroupId, group.Id },
                { NavigationParameterKeys.IsSuggestedGroup, true}
            };

            await NavigateAsync(navigationRoute, parameters);
        }

        private async Task AcceptGroupInvitationAsync(ApiGroup group)
        {
            if (IsInternetConnected)
            {
                // Private groups are not accepted here; the PIN page receives the whole group
                // object instead.
                if (group.Private)
                {
                    await NavigationService.NavigateAsync(NavigationRoutes.ClosedGroupPIN,
                        new NavigationParameters
                            { { NavigationParameterKeys.Group, group } });
                }
                else
                {
                    var response =
                        await _groupSuggestionsModel.AcceptSuggestionAsync(group, GetCancellationToken($"{nameof(AcceptGroupInvitationAsync)}"));
                    // A failed acceptance leaves the user on this page, and no message is set
                    // here.
                    if (response.IsSuccess)
                    {
                        // The newsfeed is opened with NeedsRefresh set to true. A plain tap on a
                        // suggestion sends IsSuggestedGroup instead.
                        await NavigationService.NavigateAsync(NavigationRoutes.GroupNewsfeed,
                            new NavigationParameters
                            {
                                { NavigationParameterKeys.SelectedGroupId, group.Id },
                                { NavigationParameterKeys.NeedsRefresh, true }
                            });
                    }
                }
            }
        }
    }
}
