/*
 * Shows one group's timeline and header, and after each load picks a view mode of Moderator,
 * Member or NonMember. On a fresh navigation OnNavigatedTo reads the group id, the suggestion
 * flag, the refresh flags and the viewing mode, sets the title and calls LoadGroupAsync. On a
 * return from a popup it runs a leave or delete, removes a confirmed post, toggles commenting, or
 * reloads. LoadGroupAsync fetches profile info, the group record and the timeline, then copies the
 * timeline's GroupInfo into the bound properties. _refreshGroups records whether anything changed,
 * and NavigateBackAsync always sends it back. Joining goes through the PIN screen for a private
 * group, or else straight through the group service.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Groups;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.App.ViewModels.Newsfeed;
using Loop.Core.Abstractions;
using Loop.Core.Application.Abstractions;
using Loop.Core.Common.Enums;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Groups;
using Loop.Core.Social.MainMenu;
using Loop.Core.Social.Premium.Services;
using Loop.Core.Social.Timeline;
using Loop.Core.Social.Timeline.Models;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Events;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Services;

namespace Loop.App.ViewModels.Groups
{
    /// <summary>
    /// The newsfeed of one group, as a member, as someone not in it (who may join it, a closed
    /// group with its PIN), or as a moderator of its organisation. Its actions (members, settings,
    /// mute settings, leaving, deleting) and its posts' options come back here; leaving tells the
    /// groups to reload.
    /// </summary>
    public class GroupNewsfeedViewModel : BaseTimelineViewModel, IBackButtonAware
    {
        /// <summary>
        /// Set by the opener's refresh flags, by a join, by a leave or delete, and by a returned
        /// refresh request; nothing here clears it.
        /// </summary>
        private bool _refreshGroups;
        /// <summary>
        /// Only passed on to the closed-group PIN screen; this class does not otherwise act on it.
        /// </summary>
        private bool _isSuggestedGroup;
        /// <summary>
        /// Assigned only at the end of LoadGroupAsync, and read by IsMemberMode and
        /// IsNonMemberMode.
        /// </summary>
        private GroupViewMode _viewMode;
        /// <summary>
        /// The raw group record from GetGroup. It is null until loaded or after a failed fetch,
        /// which makes IsAutomated and the creator flag false.
        /// </summary>
        private ApiGroup _group;
        private string _groupName;
        private string _groupImageUrl;
        private string _description;
        private bool _isAdmin;
        private bool _isPrivate;
        private int _members;
        /// <summary>
        /// Starts as an empty list, so the information popup can copy it even before the first
        /// load.
        /// </summary>
        private IEnumerable<string> _trusts = new List<string>();
        private IAsyncCommand _showMoreOptionsCommand;
        private IAsyncCommand _showInformationPopupCommand;
        private IAsyncCommand _joinToGroupCommand;
        private IAsyncCommand _openSearchScreenCommand;
        private IAsyncCommand<string> _textLongPressCommand;
        private IAsyncCommand<IFeedPost> _showPostOptionsCommand;
        private readonly IGroupService _groupService;

        public GroupNewsfeedViewModel(
            INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IDebounceDispatcher debounceDispatcher,
            IBaseTimelineService baseTimelineService,
            IPermissionService permissionService,
            IAdminInfoProvider adminInfoProvider,
            IPopupNavigationService popupNavigationService,
            IBrowserService browserService,
            IImageControlService imageControlService,
            IDeviceService deviceService,
            ILinkPreviewService linkPreviewService,
            IEventAggregator eventAggregator,
            IGroupService groupService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, debounceDispatcher,
                baseTimelineService, permissionService, adminInfoProvider, popupNavigationService, browserService,
                imageControlService, deviceService, linkPreviewService, eventAggregator)
        {
            _groupService = groupService;
            CancellationTokenManager.AddCancellationTokens(nameof(LoadGroupAsync), nameof(JoinGroupAsync), nameof(LeaveOrDeleteAsync));
            // Tells the base timeline that this feed belongs to a group; TimelineId then holds the
            // group id.
            TimelineType = TimelineType.Group;
        }

        public bool NeedsUserConfirmationToNavigateBack { get; set; }

        public bool IsMemberMode => _viewMode == GroupViewMode.Member;

        public bool IsNonMemberMode => _viewMode == GroupViewMode.NonMember;

        /// <summary>
        /// Someone not in the group may join it; a group made from the organisation's records is
        /// joined only through them.
        /// </summary>
        public bool IsSuggestion => IsNonMemberMode;

        public bool IsAutomated => _group?.OriginType == Core.Social.Dto.Enum.OriginType.HrSync;

        /// <summary>
        /// A load that brings no group info leaves GroupName null, so the header reads as not
        /// loaded.
        /// </summary>
        public bool IsGroupInfoLoaded => !string.IsNullOrEmpty(GroupName);

        public string GroupName
        {
            get => _groupName;
            set
            {
                SetProperty(ref _groupName, value);
                // IsGroupInfoLoaded is computed from GroupName, so its change is raised here.
                RaisePropertyChanged(nameof(IsGroupInfoLoaded));
            }
        }

        public string GroupImageUrl { get => _groupImageUrl; set => SetProperty(ref _groupImageUrl, value); }

        public string Description { get => _description; set => SetProperty(ref _description, value); }

        public bool IsAdmin { get => _isAdmin; set => SetProperty(ref _isAdmin, value); }

        public bool IsPrivate { get => _isPrivate; set => SetProperty(ref _isPrivate, value); }

        public int Members { get => _members; set => SetProperty(ref _members, value); }

        /// <summary>
        /// TimelineId is sent as the group id; the popup's choices come back to OnNavigatedTo as
        /// LeaveGroup, DeleteGroup or refresh flags.
        /// </summary>
        public IAsyncCommand ShowMoreOptionsCommand => _showMoreOptionsCommand ??= new AsyncCommand(
            () => PopupNavigationService.NavigateAsync(NavigationRoutes.GroupActionsPopup, new NavigationParameters
            {
                { NavigationParameterKeys.SelectedGroupId, TimelineId },
                { NavigationParameterKeys.GroupName, GroupName },
                { NavigationParameterKeys.IsAdmin, IsAdmin },
                { NavigationParameterKeys.IsMember, IsMemberMode },
                { NavigationParameterKeys.IsAutomatedGroup, IsAutomated },
                { NavigationParameterKeys.IsGroupCreatedByCurrentUser, _group?.IsCreator == true }
            }), () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand ShowInformationPopupCommand => _showInformationPopupCommand ??= new AsyncCommand(
            () => PopupNavigationService.NavigateAsync(NavigationRoutes.GroupNewsfeedInfoPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Title, GroupName },
                { NavigationParameterKeys.IsAdmin, IsAdmin },
                { NavigationParameterKeys.IsPrivate, IsPrivate },
                { NavigationParameterKeys.Trusts, _trusts.ToList() }
            }), () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Disabled while busy, but JoinGroupAsync only sets IsBusy for an open group; the private
        /// path just navigates.
        /// </summary>
        public IAsyncCommand JoinToGroupCommand => _joinToGroupCommand ??= new AsyncCommand(
            JoinGroupAsync, () => !IsBusy).ObservesProperty(() => IsBusy);

        public IAsyncCommand OpenSearchScreenCommand => _openSearchScreenCommand ??= new AsyncCommand(
            async () => { await NavigateAsync(NavigationRoutes.GlobalSearch); }, () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// A long press on the group's name offers to copy it.
        /// </summary>
        public IAsyncCommand<string> TextLongPressCommand => _textLongPressCommand ??= new AsyncCommand<string>(
            text => PopupNavigationService.NavigateAsync(NavigationRoutes.CopyableLabelPopup, new NavigationParameters
            {
                { NavigationParameterKeys.TextToCopy, text }
            }));

        /// <summary>
        /// A group's posts have their own options; their answers come back to OnNavigatedTo.
        /// </summary>
        public new IAsyncCommand<IFeedPost> ShowPostOptionsCommand => _showPostOptionsCommand ??= new AsyncCommand<IFeedPost>(
            post =>
            {
                // Remembered so that a confirmed RemoveGroupPost or a comments toggle arriving
                // later in OnNavigatedTo acts on this post.
                SelectedPost = post;
                return PopupNavigationService.NavigateAsync(NavigationRoutes.GroupPostOptionsPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.FeedPost, post },
                    { NavigationParameterKeys.IsAuthor, FeedPostContent.IsAuthor(post) },
                    { NavigationParameterKeys.IsAdmin, IsAdmin },
                    { NavigationParameterKeys.IsModeratorMode, IsModeratorMode },
                    { NavigationParameterKeys.AreCommentsDisabled, FeedPostContent.CommentsDisabled(post) }
                });
            }, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                TimelineId = parameters.GetValue<int>(NavigationParameterKeys.SelectedGroupId);
                _isSuggestedGroup = parameters.GetValue<bool>(NavigationParameterKeys.IsSuggestedGroup);
                // Either flag from the opener marks the groups for reload; for example, an
                // accepted invitation passes RefreshMyGroups true.
                _refreshGroups = parameters.GetValue<bool>(NavigationParameterKeys.RefreshMyGroups)
                                 || parameters.GetValue<bool>(NavigationParameterKeys.NeedsRefresh);
                // Moderator mode comes only from the opener's viewing mode and is not reconsidered
                // on later loads.
                IsAdminOrModerator = parameters.GetValue<GroupViewMode>(NavigationParameterKeys.GroupViewingMode) == GroupViewMode.Moderator;
                IsModeratorMode = IsAdminOrModerator;
                Title = IsModeratorMode
                    ? string.Format(LocalizationService.Translate("ModeratorPagesTitleFormat"), LocalizationService.Translate("Group"))
                    : LocalizationService.Translate("Group");
                await LoadGroupAsync();
                return;
            }

            // Only the presence of a key counts, not its value. DeleteGroup present means delete;
            // otherwise the user leaves.
            if (parameters.ContainsKey(NavigationParameterKeys.LeaveGroup) || parameters.ContainsKey(NavigationParameterKeys.DeleteGroup))
            {
                await LeaveOrDeleteAsync(parameters.ContainsKey(NavigationParameterKeys.DeleteGroup));
                return;
            }

            // Both flags are needed, so a popup that returns RemoveGroupPost without Confirmed
            // removes nothing.
            if (parameters.GetValue<bool>(NavigationParameterKeys.RemoveGroupPost) && parameters.GetValue<bool>(NavigationParameterKeys.Confirmed))
            {
                await RemovePostAsync(SelectedPost);
            }

            // The key's presence alone calls ToggleCommenting, whatever value it carries.
            if (parameters.ContainsKey(NavigationParameterKeys.AreCommentsDisabled))
            {
                ToggleCommenting();
            }

            // A returned refresh also marks the groups for reload, since the group may have
            // changed on the settings or members screens.
            if (parameters.GetValue<bool>(NavigationParameterKeys.NeedsRefresh) || parameters.GetValue<bool>(NavigationParameterKeys.RefreshMyGroups))
            {
                _refreshGroups = true;
                await LoadGroupAsync();
            }
        }

        protected override async Task RefreshAsync()
        {
            // LoadGroupAsync returns at once when offline, so the refresh indicator only flickers.
            IsRefreshing = true;
            await LoadGroupAsync();
            IsRefreshing = false;
        }

        public async Task<bool> OnBackButtonPress()
        {
            await NavigateBackAsync();
            // Returning true marks the hardware back press as handled, because NavigateBackAsync
            // has already gone back with the refresh flag.
            return true;
        }

        /// <summary>
        /// The groups below reload when this group was joined, left or changed.
        /// </summary>
        public override Task NavigateBackAsync(INavigationParameters parameters = null) =>
            NavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.RefreshMyGroups, _refreshGroups } });

        private async Task LoadGroupAsync()
        {
            // Offline nothing is fetched, and the header, the view mode and IsBusy keep their
            // previous values.
            if (!IsInternetConnected)
            {
                return;
            }

            IsBusy = true;
            await GetProfileInfoAsync();
            var groupResult = await _groupService.GetGroup(TimelineId, GetCancellationToken(nameof(LoadGroupAsync)));
            // Data may be null after a failed fetch; the timeline is still initialised and the
            // header filled from it.
            _group = groupResult.Data;
            await InitializeTimelineAsync();

            // The header comes from the timeline's GroupInfo, not from _group; without info it
            // falls back to a null name, false flags, 0 members and no trusts.
            var info = TimelineInfoAndPosts?.GroupInfo;
            GroupName = info?.Name;
            GroupImageUrl = info?.ImageUrl;
            Description = info?.Description;
            IsAdmin = info?.Admin ?? false;
            IsPrivate = info?.Private ?? false;
            Members = info?.Members ?? 0;
            _trusts = info?.Trusts?.ToList() ?? new List<string>();

            // A moderator sees the group as such; otherwise membership decides.
            var isMember = info != null && (info.Status.HasFlag(GroupMembershipStatus.Member) || info.Status.HasFlag(GroupMembershipStatus.Admin));
            // Example: a Status with the Admin flag outside moderator mode gives Member, and null
            // info gives NonMember.
            _viewMode = IsModeratorMode ? GroupViewMode.Moderator : isMember ? GroupViewMode.Member : GroupViewMode.NonMember;
            // These properties are computed from _viewMode and _group, so their changes are raised
            // by hand.
            RaisePropertyChanged(nameof(IsMemberMode));
            RaisePropertyChanged(nameof(IsNonMemberMode));
            RaisePropertyChanged(nameof(IsSuggestion));
            RaisePropertyChanged(nameof(IsAutomated));
            IsBusy = false;
        }

        /// <summary>
        /// A closed group asks for its PIN on its own screen; an open one is joined here.
        /// </summary>
        private async Task JoinGroupAsync()
        {
            if (IsPrivate)
            {
                // The PIN screen receives the loaded group record, which may be null if GetGroup
                // failed.
                await NavigateAsync(NavigationRoutes.ClosedGroupPIN, new NavigationParameters
                {
                    { NavigationParameterKeys.Group, _group },
                    { NavigationParameterKeys.IsSuggestedGroup, _isSuggestedGroup },
                    { NavigationParameterKeys.IsAutomatedGroup, IsAutomated }
                });
                return;
            }

            IsBusy = true;
            var result = await _groupService.JoinGroup(TimelineId, string.Empty, GetCancellationToken(nameof(JoinGroupAsync)));
            IsBusy = false;
            // A successful call whose data is false counts as a failure and shows the result's
            // errors.
            if (result.IsSuccess && result.Data != false)
            {
                _refreshGroups = true;
                // Reloading recomputes the view mode, so a successful join switches the page to
                // member mode.
                await LoadGroupAsync();
                return;
            }

            await PopupNavigationService.ShowErrorsAsync(result.Errors);
        }

        private async Task LeaveOrDeleteAsync(bool delete)
        {
            IsBusy = true;
            var token = GetCancellationToken(nameof(LeaveOrDeleteAsync));
            // Delete or leave is chosen by the flag from OnNavigatedTo; both calls return a result
            // with IsSuccess and Errors.
            var result = delete ? await _groupService.DeleteGroupAsync(TimelineId, token) : await _groupService.LeaveGroupAsync(TimelineId, token);
            IsBusy = false;
            if (!result.IsSuccess)
            {
                await PopupNavigationService.ShowErrorsAsync(result.Errors);
                return;
            }

            _refreshGroups = true;
            // The page goes back only after a successful leave or delete, and _refreshGroups makes
            // the groups list reload.
            await NavigateBackAsync();
        }
    }
}
