/*
 * Keeps two paged lists of a group's people, members and admins, each filled through AddPage and
 * tracked by its own remaining-items threshold. Members use the base class's search term and skip
 * counter, while admins use _adminsSearchTerm and take their page index from GroupAdmins.Count.
 * SelectMemberAsync either opens the removal popup, remembering the row in _selectedMember, or
 * opens that user's profile. When the popup comes back with Remove set, OnNavigatedTo calls
 * RemoveMemberAsync, which refreshes both lists on success. A fresh navigation reads the group id
 * and the admin flag, then loads members and after them admins.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Groups;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Groups;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups
{
    /// <summary>
    /// A group's members and its admins, on two tabs. A group admin invites more (members or
    /// admins, by the tab) and removes one, where they were added by hand, through its popup;
    /// removing an admin keeps them as a member. Anyone else's row opens their profile.
    /// </summary>
    public class GroupMembersViewModel : BaseCollectionViewModel
    {
        /// <summary>
        /// Read only on a fresh navigation; every service call in this class sends it as the group
        /// id.
        /// </summary>
        private int _groupId;
        private bool _isModerator;
        private int _selectedTab;
        /// <summary>
        /// -1 means no further page is expected and 1 means more may come; AddPage returns these,
        /// and starting at -1 asks for nothing before the first page arrives.
        /// </summary>
        private int _remainingMembersThreshold = -1;
        private int _remainingAdminsThreshold = -1;
        /// <summary>
        /// Kept apart from the base SearchTerm so that searching admins does not clear or reload
        /// the members list.
        /// </summary>
        private string _adminsSearchTerm = string.Empty;
        /// <summary>
        /// Holds the row between opening the removal popup and its answer reaching OnNavigatedTo;
        /// RemoveMemberAsync clears it.
        /// </summary>
        private GroupMember _selectedMember;
        private ObservableRangeCollection<GroupMember> _groupMembers = new ObservableRangeCollection<GroupMember>();
        private ObservableRangeCollection<GroupMember> _groupAdmins = new ObservableRangeCollection<GroupMember>();
        private IAsyncCommand _addCommand;
        private IAsyncCommand<GroupMember> _selectMemberCommand;
        private IAsyncCommand<string> _searchAdminsCommand;
        private readonly IGroupService _groupService;
        private readonly IUserContext _userContext;
        private readonly IPopupNavigationService _popupNavigationService;

        public GroupMembersViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IGroupService groupService,
            IUserContext userContext,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _groupService = groupService;
            _userContext = userContext;
            _popupNavigationService = popupNavigationService;
            CancellationTokenManager.AddCancellationTokens(nameof(GetItemsAsync), nameof(LoadAdminsAsync), nameof(RemoveMemberAsync));
        }

        public ObservableRangeCollection<GroupMember> GroupMembers
        {
            get => _groupMembers;
            set => SetProperty(ref _groupMembers, value);
        }

        public ObservableRangeCollection<GroupMember> GroupAdmins
        {
            get => _groupAdmins;
            set => SetProperty(ref _groupAdmins, value);
        }

        /// <summary>
        /// Whether the user runs this group: only then are the tabs and the add button shown.
        /// </summary>
        public bool IsModerator
        {
            get => _isModerator;
            set => SetProperty(ref _isModerator, value);
        }

        /// <summary>
        /// 0 shows the members, 1 the admins.
        /// </summary>
        public int SelectedTab
        {
            get => _selectedTab;
            set
            {
                SetProperty(ref _selectedTab, value);
                // AdminsTabSelected is computed from SelectedTab, so bindings to it are only told
                // of a change from here.
                RaisePropertyChanged(nameof(AdminsTabSelected));
            }
        }

        public bool AdminsTabSelected => SelectedTab == 1;

        public int RemainingMembersThreshold
        {
            get => _remainingMembersThreshold;
            set => SetProperty(ref _remainingMembersThreshold, value);
        }

        public int RemainingAdminsThreshold
        {
            get => _remainingAdminsThreshold;
            set => SetProperty(ref _remainingAdminsThreshold, value);
        }

        /// <summary>
        /// The search type is read from the tab at the moment the command runs, so the admins tab
        /// invites admins and the members tab invites members.
        /// </summary>
        public IAsyncCommand AddCommand => _addCommand ??= new AsyncCommand(
            async () => { await NavigateAsync(NavigationRoutes.AddGroupMembers, new NavigationParameters
            {
                { NavigationParameterKeys.Id, _groupId },
                { NavigationParameterKeys.GroupUsersSearchType, AdminsTabSelected ? GroupUserSearchType.GroupAdmins : GroupUserSearchType.GroupMembers }
            }); },
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<GroupMember> SelectMemberCommand => _selectMemberCommand ??= new AsyncCommand<GroupMember>(
            SelectMemberAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<string> SearchAdminsCommand => _searchAdminsCommand ??= new AsyncCommand<string>(
            text =>
            {
                // A null search text becomes empty, and every search reloads admins from their
                // first page.
                _adminsSearchTerm = text ?? string.Empty;
                return LoadAdminsAsync(true);
            });

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _groupId = parameters.GetValue<int>(NavigationParameterKeys.SelectedGroupId);
                IsModerator = parameters.GetValue<bool>(NavigationParameterKeys.IsAdmin);
                await GetItemsAsync();
                await LoadAdminsAsync(true);
                return;
            }

            // The removal and the refresh are checked separately, so one return can both remove a
            // member and then reload again.
            if (parameters.GetValue<bool>(NavigationParameterKeys.Remove) && _selectedMember != null)
            {
                await RemoveMemberAsync(_selectedMember);
            }

            if (parameters.GetValue<bool>(NavigationParameterKeys.NeedsRefresh))
            {
                await RefreshAsync();
            }
        }

        protected override async Task RefreshAsync()
        {
            await base.RefreshAsync();
            // Reloads the admins from their first page after the base refresh, so both tabs show
            // current data.
            await LoadAdminsAsync(true);
        }

        public override async Task SearchItemsAsync(string text)
        {
            // Empties the members first, so the search results do not follow the old, unfiltered
            // rows.
            GroupMembers.Clear();
            await base.SearchItemsAsync(text);
        }

        /// <summary>
        /// The end of either list loads that list's next page; a refresh or a search starts the
        /// members again.
        /// </summary>
        protected override async Task GetItemsAsync(bool refresh = false)
        {
            // Scrolling to the end of the admins tab pages admins instead; a refresh always
            // reloads members.
            if (!refresh && AdminsTabSelected)
            {
                await LoadAdminsAsync(false);
                return;
            }

            IsBusy = true;
            var result = await _groupService.SearchAllGroupMembersAsync(_groupId, SearchTerm ?? string.Empty, NumberOfItemsToSkip,
                NumberOfItemsToFetch, GetCancellationToken(nameof(GetItemsAsync)));
            RemainingMembersThreshold = AddPage(GroupMembers, result, refresh);
            // The groups API pages by page index: 40 members with 20 a page asks for page 2 next.
            NumberOfItemsToSkip = GroupMembers.Count / NumberOfItemsToFetch;
            IsEmpty = !GroupMembers.Any();
            IsBusy = false;
        }

        private async Task LoadAdminsAsync(bool refresh)
        {
            // Page index from the admins already held: with 40 admins and 20 per page this asks
            // for page 2, and a refresh asks for page 0.
            var result = await _groupService.SearchGroupAdminsAsync(_groupId, _adminsSearchTerm, refresh ? 0 : GroupAdmins.Count / NumberOfItemsToFetch,
                NumberOfItemsToFetch, GetCancellationToken(nameof(LoadAdminsAsync)));
            RemainingAdminsThreshold = AddPage(GroupAdmins, result, refresh);
        }

        /// <summary>
        /// Adds (or, on refresh, puts in place of the list) a fetched page; says whether more may
        /// follow, as a threshold.
        /// </summary>
        private int AddPage(ObservableRangeCollection<GroupMember> list, QueryResult<List<ApiProfileSummary>> result, bool refresh)
        {
            // A failed or empty-data result leaves the list untouched and returns -1, which stops
            // further paging of that list.
            if (!result.IsSuccess || result.Data == null)
            {
                return -1;
            }

            var members = result.Data.Select(x => new GroupMember(x)).ToList();
            if (refresh)
            {
                list.ReplaceRange(members);
            }
            else
            {
                list.AddRange(members);
            }

            // A full page suggests another may follow: 20 of 20 gives 1, and 7 gives -1. An exact
            // multiple costs one more request, which comes back short.
            return members.Count >= NumberOfItemsToFetch ? 1 : -1;
        }

        private async Task SelectMemberAsync(GroupMember member)
        {
            // The popup opens only for a moderator, on someone else's row, and when the member can
            // be removed from the list the current tab shows. Every other case, the user's own row
            // included, opens the profile.
            if (IsModerator && member.User.Id != _userContext.Id && member.CanBeRemovedFromGroup(AdminsTabSelected))
            {
                _selectedMember = member;
                await _popupNavigationService.NavigateAsync(NavigationRoutes.GroupRemoveMemberPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Title, member.User.Name },
                    { NavigationParameterKeys.IsAdmin, AdminsTabSelected }
                });
                return;
            }

            await NavigateAsync(NavigationRoutes.UserProfile, new NavigationParameters
            {
                { NavigationParameterKeys.UserProfileId, member.User.Id }
            });
        }

        private async Task RemoveMemberAsync(GroupMember member)
        {
            IsBusy = true;
            // The current tab is sent as the admin flag, so a removal from the admins tab targets
            // the admin role.
            var result = await _groupService.RemoveMemberFromGroupAsync(_groupId, member.User.Id, AdminsTabSelected,
                GetCancellationToken(nameof(RemoveMemberAsync)));
            IsBusy = false;
            // Cleared before the result is checked, so a later return from another popup cannot
            // repeat a failed removal.
            _selectedMember = null;

            if (!result.IsSuccess)
            {
                await _popupNavigationService.ShowErrorsAsync(result.Errors);
                return;
            }

            // RefreshAsync reloads both lists, so a removed admin shows up again under members.
            await RefreshAsync();
        }
    }
}
