/*
 * Shows the user's group sections and turns taps into navigation. Loading runs through
 * LoadGroupsAsync: the admin profile is fetched first, then the grouped groups, and both go into
 * bindable properties. Every command shares the base CanNavigate flag as its can-execute condition
 * and re-checks it whenever that flag changes. UserProfile, once loaded, decides whether the
 * options button opens the moderator popup. Creating a group checks the selected organisation's
 * feature flag before any page opens.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Common.Enums;
using Loop.Core.Customers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Groups;
using Loop.Core.Social.MainMenu;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups
{
    /// <summary>
    /// The groups screen: the latest invitation and the user's groups, each section with its full
    /// list; the suggested groups; a new group (where the organisation allows it); and the
    /// moderator's options.
    /// </summary>
    public class GroupsViewModel : BaseViewModel
    {
        private UserProfileSummary _userProfile;
        /// <summary>
        /// Starts as an empty collection so that LoadGroupsAsync can call ReplaceRange on it before
        /// any setter runs.
        /// </summary>
        private ObservableRangeCollection<GroupsGroup> _groups = new ObservableRangeCollection<GroupsGroup>();
        private IAsyncCommand<ApiGroup> _selectGroupCommand;
        private IAsyncCommand<GroupsGroup> _showAllGroupsCommand;
        private IAsyncCommand _showSuggestedGroupsCommand;
        private IAsyncCommand _createGroupCommand;
        private IAsyncCommand _showMoreOptionsCommand;
        private readonly IGroupService _groupService;
        private readonly ICustomerService _customerService;
        private readonly IAdminInfoProvider _adminInfoProvider;
        private readonly IPopupNavigationService _popupNavigationService;

        public GroupsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IGroupService groupService,
            ICustomerService customerService,
            IAdminInfoProvider adminInfoProvider,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _groupService = groupService;
            _customerService = customerService;
            _adminInfoProvider = adminInfoProvider;
            _popupNavigationService = popupNavigationService;
            // Registers a token under LoadGroupsAsync's name. LoadGroupsAsync later fetches it
            // with GetCancellationToken using that same name, so the two strings must stay equal.
            CancellationTokenManager.AddCancellationToken(nameof(LoadGroupsAsync));
        }

        /// <summary>
        /// The invitations section, then the user's groups.
        /// </summary>
        public ObservableRangeCollection<GroupsGroup> Groups
        {
            get => _groups;
            set => SetProperty(ref _groups, value);
        }

        public UserProfileSummary UserProfile
        {
            get => _userProfile;
            set => SetProperty(ref _userProfile, value);
        }

        /// <summary>
        /// An invitation opens the invitations; a group opens its newsfeed.
        /// </summary>
        public IAsyncCommand<ApiGroup> SelectGroupCommand => _selectGroupCommand ??= new AsyncCommand<ApiGroup>(
            async group =>
            {
                // Status is tested as a flag. Any status that includes Invited opens the
                // invitations list instead of a newsfeed, even if other flags are set too.
                if (group.Status.HasFlag(GroupMembershipStatus.Invited))
                {
                    await NavigateAsync(NavigationRoutes.GroupInvites);
                    return;
                }

                // The newsfeed gets only the group's id, under SelectedGroupId.
                await NavigateAsync(NavigationRoutes.GroupNewsfeed, new NavigationParameters { { NavigationParameterKeys.SelectedGroupId, group.Id } });
            },
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<GroupsGroup> ShowAllGroupsCommand => _showAllGroupsCommand ??= new AsyncCommand<GroupsGroup>(
            async section => { await NavigateAsync(section.Status == GroupMembershipStatus.Invited ? NavigationRoutes.GroupInvites : NavigationRoutes.MyGroups); },
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand ShowSuggestedGroupsCommand => _showSuggestedGroupsCommand ??= new AsyncCommand(
            async () => { await NavigateAsync(NavigationRoutes.SuggestedGroups); },
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Where the organisation does not let the user make groups, a popup says so; otherwise the
        /// organisations the group is for are picked first.
        /// </summary>
        public IAsyncCommand CreateGroupCommand => _createGroupCommand ??= new AsyncCommand(
            CreateGroupAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand ShowMoreOptionsCommand => _showMoreOptionsCommand ??= new AsyncCommand(
            async () =>
            {
                // A null profile, before the first load finishes, or a profile that is not a
                // moderator's makes the command do nothing.
                if (UserProfile?.IsModerator == true)
                {
                    await _popupNavigationService.NavigateAsync(NavigationRoutes.GroupsOptionsPopup, new NavigationParameters
                    {
                        { NavigationParameterKeys.UserAdminInfo, UserProfile }
                    });
                }
            },
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Groups load on first arrival, or on a return that carries RefreshMyGroups set to
            // true. A plain back navigation keeps the list already shown.
            if (parameters.GetNavigationMode() == NavigationMode.New
                || (parameters.TryGetValue(NavigationParameterKeys.RefreshMyGroups, out bool refresh) && refresh))
            {
                IsBusy = true;
                await LoadGroupsAsync();
                IsBusy = false;
            }
        }

        protected override async Task RefreshAsync()
        {
            // This path sets IsRefreshing instead of IsBusy, and otherwise loads exactly as
            // OnNavigatedTo does.
            IsRefreshing = true;
            await LoadGroupsAsync();
            IsRefreshing = false;
        }

        private async Task LoadGroupsAsync()
        {
            var token = GetCancellationToken(nameof(LoadGroupsAsync));
            // The profile is fetched again on every load, before the groups, and with the same
            // token.
            UserProfile = await _adminInfoProvider.ProvideAsync(token);
            var result = await _groupService.GetGroupedGroupsAsync(token);
            // A failed result or null data leaves the previous sections in place.
            if (result.IsSuccess && result.Data != null)
            {
                // A section is kept if it has any groups or if it is not the invitations section.
                // For example, an empty invitations section is dropped, while an empty section of
                // the user's groups stays.
                Groups.ReplaceRange(result.Data.Where(x => x.Any() || x.Status != GroupMembershipStatus.Invited));
            }
        }

        private async Task CreateGroupAsync()
        {
            var customer = await _customerService.GetSelectedCustomerAsync();
            // A null customer, null AppFeatures, a missing flag or a disabled flag all lead to the
            // permission popup.
            if (customer?.AppFeatures?.Loop_CanCreateGroup?.IsEnabled != true)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.PermissionRequiredPopup);
                return;
            }

            // The organisation picker opens first and is told that CreateGroup comes next.
            await NavigateAsync(NavigationRoutes.SelectTrust, new NavigationParameters
            {
                { NavigationParameterKeys.NextPageToNavigateTo, NavigationRoutes.CreateGroup }
            });
        }
    }
}
