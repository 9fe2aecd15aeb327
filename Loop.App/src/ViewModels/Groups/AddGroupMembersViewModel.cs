/*
 * Drives a page where the user picks people, either for a group that is still being created or to
 * invite into an existing group as members (or, for GroupAdmins, as admins). Navigation parameters
 * choose the mode. The page then loads candidates in pages into GroupMembers: from the
 * user-suggestion service, filtered by customer ids, when creating, or from the group service's
 * non-member or non-admin lists otherwise. Tapping a row or a badge toggles a user in
 * SelectedGroupMembers by Id, and RefreshList mirrors that choice onto the matching GroupMembers
 * row. Save either hands the selection back to the previous page or sends the invites, and is
 * enabled only while something is selected and the page is idle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Groups;
using Loop.Core.Social.UserSelection;
using Loop.App.Models.Users;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;
using AutomationProperties = Loop.App.Utilities.AutomationProperties;

namespace Loop.App.ViewModels.Groups
{
    public class AddGroupMembersViewModel : BaseCollectionViewModel
    {
        /// <summary>
        /// Group being invited to; it is set from the Id navigation parameter only on the
        /// existing-group path and otherwise stays 0.
        /// </summary>
        private int _groupId;

        private GroupUserSearchType _searchType;

        /// <summary>
        /// True when navigation says a new group is being created; it picks the loader, the paging
        /// rule and what Save does.
        /// </summary>
        private bool _isCreatingGroup;

        /// <summary>
        /// Customer ids that scope user suggestions while creating a group. It starts as an empty
        /// array so it holds a value before navigation supplies one; for an existing group it is
        /// replaced from the group service, and kept as it was if that call fails.
        /// </summary>
        private int[] _customerIds;

        private ObservableRangeCollection<UserProfileSummaryModel> _groupMembers;

        /// <summary>
        /// Users picked so far. Its contents change in place, so code that adds or removes items
        /// raises PropertyChanged for it by hand to make SaveCommand re-check whether it can run.
        /// </summary>
        private ObservableRangeCollection<UserProfileSummaryModel> _selectedGroupMembers;
        private IAsyncCommand _saveCommand;

        private readonly IUserSelectionService _userSelectionService;

        private readonly IGroupService _groupService;

        public AddGroupMembersViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IUserSelectionService userSelectionService,
            IGroupService groupService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _userSelectionService = userSelectionService;
            _groupService = groupService;
            _customerIds = new int[] { };

            GroupMembers = new ObservableRangeCollection<UserProfileSummaryModel>();
            SelectedGroupMembers = new ObservableRangeCollection<UserProfileSummaryModel>();

            // Each async loader later fetches its token by its own method name, so every name
            // passed to GetCancellationToken is registered here first.
            CancellationTokenManager.AddCancellationTokens(nameof(GetItemsForCreatingGroupAsync),
                                                           nameof(GetItemsForExistingGroupAsync),
                                                           nameof(OnSavePressedAsync),
                                                           nameof(GetCustomersIdsForGroupAsync));
        }

        public ObservableRangeCollection<UserProfileSummaryModel> GroupMembers
        {
            get => _groupMembers;
            set => SetProperty(ref _groupMembers, value);
        }
        public ObservableRangeCollection<UserProfileSummaryModel> SelectedGroupMembers
        {
            get => _selectedGroupMembers;
            set => SetProperty(ref _selectedGroupMembers, value);
        }

        /// <summary>
        /// A new Command is built on each get; both commands just forward to the toggling helpers
        /// below.
        /// </summary>
        public ICommand SelectGroupMemberCommand => new Command<UserProfileSummaryModel>(SelectGroupMember);

        public ICommand UserBadgeSelectedCommand => new Command<int>(OnBadgePressed);

        /// <summary>
        /// Built once and cached. The can-execute check needs an idle page, CanNavigate and at
        /// least one selected user; a null SelectedGroupMembers makes the lifted comparison false,
        /// so Save stays disabled.
        /// </summary>
        public IAsyncCommand SaveCommand =>
            _saveCommand ?? (_saveCommand = new AsyncCommand(async () => await OnSavePressedAsync(),
                                 () => !IsBusy && CanNavigate && SelectedGroupMembers?.Count > 0,
                                 null, false)
                             .ObservesProperty(() => IsBusy)
                             .ObservesProperty(() => CanNavigate)
                             .ObservesProperty(() => SelectedGroupMembers));

        /// <summary>
        /// async void, so callers can't await it and an exception here is not returned to the
        /// navigation code. The mode and its inputs are set before the first load because
        /// GetItemsAsync reads them.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            _searchType = parameters.GetValue<GroupUserSearchType>(NavigationParameterKeys.GroupUsersSearchType);
            // GroupAdmins means picking from members who are not admins yet, so the page is titled
            // for adding admins.
            Title = _searchType == GroupUserSearchType.GroupAdmins
                        ? LocalizationService.Translate("AddGroupAdmins")
                        : LocalizationService.Translate("AddGroupMembers");

            // A missing IsCreateGroup flag and a false one both lead to the existing-group path.
            if (parameters.TryGetValue(NavigationParameterKeys.IsCreateGroup, out bool isCreateGroup) && isCreateGroup)
            {
                _isCreatingGroup = true;
                _customerIds = parameters.GetValue<int[]>(NavigationParameterKeys.SelectedTrusts);
                // Selections carried over from an earlier visit are restored so the loader can
                // mark those rows as selected.
                var groupMembers = parameters.GetValue<List<UserProfileSummaryModel>>(NavigationParameterKeys.SelectedGroupUsers);
                if (groupMembers != null)
                {
                    SelectedGroupMembers = new ObservableRangeCollection<UserProfileSummaryModel>(groupMembers);
                }
            }
            // invite on existing group
            else
            {
                _groupId = parameters.GetValue<int>(NavigationParameterKeys.Id);

                // Awaited first so the customer ids are in place before items load; it clears
                // IsBusy on its own, and GetItemsAsync sets it again.
                await GetCustomersIdsForGroupAsync();
            }

            await GetItemsAsync(false);
        }

        /// <summary>
        /// Emptying the list first means results for the new term are not appended to rows loaded
        /// for the old one.
        /// </summary>
        public override async Task SearchItemsAsync(string text)
        {
            GroupMembers.Clear();
            await base.SearchItemsAsync(text);
        }

        /// <summary>
        /// The two modes keep NumberOfItemsToSkip in different units. When creating it is an item
        /// offset, so 45 loaded rows give 45; for an existing group it is a page index, so 40 rows
        /// with NumberOfItemsToFetch of 20 give 2, and by integer division 45 rows also give 2.
        /// </summary>
        protected async override Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;

            if (_isCreatingGroup)
            {
                await GetItemsForCreatingGroupAsync(refresh);
                NumberOfItemsToSkip = GroupMembers.Count;
            }
            else
            {
                await GetItemsForExistingGroupAsync(refresh);
                NumberOfItemsToSkip = GroupMembers.Count / NumberOfItemsToFetch;
            }

            // IsEmpty is judged on the whole accumulated list, not just the last page.
            IsEmpty = !GroupMembers.Any();

            IsBusy = false;
        }

        private async Task GetItemsForCreatingGroupAsync(bool refresh)
        {
            // Asks for one more user than the page size, and every user returned, the extra one
            // included, goes into the list.
            QueryResult<UsersSuggestionDto> result = await _userSelectionService.SuggestAllUsersAsync(_customerIds,
                                                                    SearchTerm,
                                                                    NumberOfItemsToSkip,
                                                                    NumberOfItemsToFetch + 1,
                                                                    GetCancellationToken(nameof(GetItemsForCreatingGroupAsync)));

            if (result.IsSuccess && result.Data != null)
            {
                // A null Users list leaves convertedProfilesSummaries null, and then nothing is
                // added. Distinct relies on the model's own equality.
                IEnumerable<UserProfileSummaryModel> convertedProfilesSummaries = result.Data.Users?.Select(x => new UserProfileSummaryModel(x))
                                                                                                    .Distinct()
                                                                                                    ?.ToList();

                if (convertedProfilesSummaries != null)
                {
                    foreach (var convertedUser in convertedProfilesSummaries)
                    {
                        // Every new row gets an accessibility name built from the user's name and
                        // a not-selected state.
                        convertedUser.AutomationName = $"{AutomationProperties.UserName}: {convertedUser.Name} , {AutomationProperties.IsSelected}: {false}";
                    }

                    // A refresh swaps the whole list; otherwise the page is appended to what is
                    // already loaded.
                    if (refresh)
                    {
                        GroupMembers.ReplaceRange(convertedProfilesSummaries);
                    }
                    else
                    {
                        GroupMembers.AddRange(convertedProfilesSummaries);
                    }
                }

                // Newly loaded rows are fresh models, so users already picked, including ones
                // restored from navigation, are marked selected again here.
                foreach (UserProfileSummaryModel selectedUser in SelectedGroupMembers)
                {
                    RefreshList(selectedUser.Id, true);
                }

                SetRemainingItemsThreshold(result.Data.Users);
            }
        }

        private async Task GetItemsForExistingGroupAsync(bool refresh)
        {
            QueryResult<List<ApiProfileSummary>> groupMembersResponse;


            // GroupAdmins asks for group members who are not admins yet; any other search type
            // asks for users outside the group.
            if (_searchType == GroupUserSearchType.GroupAdmins)
            {
                groupMembersResponse = await _groupService.GetGroupNonAdminsAsync(_groupId,
                                                                              NumberOfItemsToSkip,
                                                                              NumberOfItemsToFetch,
                                                                              SearchTerm,
                                                                              GetCancellationToken(nameof(GetItemsForExistingGroupAsync)));
            }
            else
            {
                groupMembersResponse = await _groupService.GetGroupNonMembersAsync(_groupId,
                                                                               NumberOfItemsToSkip,
                                                                               NumberOfItemsToFetch,
                                                                               SearchTerm,
                                                                               GetCancellationToken(nameof(GetItemsForExistingGroupAsync)));
            }

            // On failure or null data the list, paging position and threshold stay as they were.
            if (groupMembersResponse.IsSuccess && groupMembersResponse.Data != null)
            {
                var members = groupMembersResponse.Data?.Select(x => new UserProfileSummaryModel(x))
                                                            .Distinct()
                                                            .ToList();

                foreach (var member in members)
                {
                    member.AutomationName = $"{AutomationProperties.UserName}: {member.Name} , {AutomationProperties.IsSelected}: {false}";
                }

                if (refresh)
                {
                    GroupMembers.ReplaceRange(members);
                }
                else
                {
                    GroupMembers.AddRange(members);
                }

                SetRemainingItemsThreshold(groupMembersResponse.Data);
            }
        }

        /// <summary>
        /// Fetches the customer ids linked to the existing group, using the token registered for it
        /// in the constructor.
        /// </summary>
        private async Task GetCustomersIdsForGroupAsync()
        {
            IsBusy = true;

            QueryResult<IList<int>> customerIdsResult = await _groupService.GetCustomerIdsForGroupAsync(_groupId, GetCancellationToken(nameof(GetCustomersIdsForGroupAsync)));
            if (customerIdsResult.IsSuccess && customerIdsResult.Data != null)
            {
                _customerIds = customerIdsResult.Data.ToArray();
            }

            IsBusy = false;
        }
        private void OnBadgePressed(int id)
        {
            // Matching is by Id; if no selected user has it, FirstOrDefault yields null and
            // nothing is removed, but the row is still marked unselected.
            SelectedGroupMembers.Remove(SelectedGroupMembers.FirstOrDefault(x => x.Id == id));

            RefreshList(id, false);
        }

        private void SelectGroupMember(UserProfileSummaryModel item)
        {
            // Selection is a toggle keyed on Id rather than reference, so a row reloaded as a new
            // model still matches its earlier pick.
            if (SelectedGroupMembers.Any(x => x.Id == item.Id))
            {
                SelectedGroupMembers.Remove(SelectedGroupMembers.FirstOrDefault(x => x.Id == item.Id));

                RefreshList(item.Id, false);
            }
            else
            {
                SelectedGroupMembers.Add(item);

                RefreshList(item.Id, true);
            }
        }

        private async Task OnSavePressedAsync()
        {
            IsBusy = true;

            // When creating, nothing is sent to the server; the picks go back to the previous
            // page, which is told to refresh, together with the search type.
            if (_isCreatingGroup)
            {
                NavigationParameters navigationParameters = new NavigationParameters
                {
                    { NavigationParameterKeys.NeedsRefresh, true },
                    { NavigationParameterKeys.GroupUsersSearchType, _searchType },
                    { NavigationParameterKeys.SelectedGroupUsers, SelectedGroupMembers.ToList() }
                };

                await NavigateBackAsync(navigationParameters);
            }
            else
            {
                // Only the ids are sent, in the order the users were selected.
                List<int> ids = SelectedGroupMembers.Select(x => x.Id).ToList();

                // GroupAdmins picks get the admin invite; otherwise they get the member invite.
                QueryResult<bool> inviteResult = _searchType == GroupUserSearchType.GroupAdmins ? await _groupService.InviteAdminsToGroupAsync(_groupId, ids, GetCancellationToken(nameof(OnSavePressedAsync)))
                                                                                        : await _groupService.InviteMembersToGroupAsync(_groupId, ids, GetCancellationToken(nameof(OnSavePressedAsync)));

                // Invited users are dropped from both lists before leaving, so neither still shows
                // them. If the call fails or returns false, navigation goes all the way back to
                // the root instead.
                if (inviteResult.IsSuccess && inviteResult.Data)
                {
                    foreach (var id in ids)
                    {
                        GroupMembers.Remove(GroupMembers.FirstOrDefault(x => x.Id == id));
                        SelectedGroupMembers.Remove(SelectedGroupMembers.FirstOrDefault(x => x.Id == id));
                    }

                    NavigationParameters navigationParameters = new NavigationParameters
                    {
                        { NavigationParameterKeys.NeedsRefresh, true }
                    };

                    await NavigateBackAsync(navigationParameters);
                }
                else
                {
                    await NavigationService.GoBackToRootAsync();
                }
            }

            // Raised after either branch so SaveCommand re-checks its can-execute state against
            // the changed selection.
            RaisePropertyChanged(nameof(SelectedGroupMembers));
            IsBusy = false;
        }

        /// <summary>
        /// Marks the row in GroupMembers whose Id matches; a user not among the loaded rows is
        /// ignored. Writing the same item back to its index raises a collection Replace
        /// notification, so the list redraws that row.
        /// </summary>
        private void RefreshList(int id, bool isSelected)
        {
            var groupMember = GroupMembers.FirstOrDefault(x => x.Id == id);
            if (groupMember != null)
            {
                groupMember.IsSelected = isSelected;

                GroupMembers[GroupMembers.IndexOf(groupMember)] = groupMember;
            }

            // Raised even when no row matched, because callers have changed SelectedGroupMembers
            // and SaveCommand must re-check.
            RaisePropertyChanged(nameof(SelectedGroupMembers));
        }

    }
}
