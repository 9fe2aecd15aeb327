/*
 * Shows one person's profile and timeline and lets the user act on where they stand with that
 * person. On first arrival the profile id comes from UserProfileId, else ProfileId, else the
 * signed-in user, and RefreshAsync loads the timeline and profile details side by side. Each
 * connect, accept or reject action runs through ActAsync, and so do remove, block or unblock when
 * they come back from the options popups. After any of them succeeds, ActAsync sets NeedsRefresh
 * and reloads the profile. On the way back NeedsRefresh is passed on, so the previous page knows
 * to reload.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.App.ViewModels.Connections.Popups;
using Loop.App.ViewModels.Newsfeed;
using Loop.Core.Abstractions;
using Loop.Core.Application.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Services;
using Loop.Core.Social.Connections;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Social.MainMenu;
using Loop.Core.Social.Premium.Services;
using Loop.Core.Social.Timeline;
using Loop.Core.Social.Timeline.Models;
using Loop.Core.Social.UserProfiles;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Events;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Services;

namespace Loop.App.ViewModels.UserProfile
{
    /// <summary>
    /// A person's profile (UserProfileId, or ProfileId): their picture, name, bio and details, their
    /// photos and connections, and their posts. Someone else's profile offers what fits where the
    /// user stands with them: connecting, answering their request, messaging them, and the options
    /// (remove, block or unblock, report). The user's own profile offers editing it, its settings
    /// and the private part of their roster details (postings, skills, work contracts) where the
    /// organisation's features allow it.
    /// </summary>
    public class UserProfileViewModel : BaseTimelineViewModel, IUserProfileViewModel
    {
        private readonly IUserProfileService _userProfileService;
        private readonly IConnectionsService _connectionsService;
        private readonly IUserContext _userContext;
        private readonly ICustomerService _customerService;
        private readonly IUserRosterService _userRosterService;

        private int? _userProfileId;
        private UserProfilePageSummary _profile;
        private string _description;
        private bool _canViewPrivateSection;
        private IAsyncCommand _connectCommand;
        private IAsyncCommand _acceptConnectionCommand;
        private IAsyncCommand _rejectConnectionCommand;
        private IAsyncCommand _messageCommand;
        private IAsyncCommand _showOptionsCommand;
        private IAsyncCommand _showConnectionsCommand;
        private IAsyncCommand _showPhotosCommand;
        private IAsyncCommand<string> _openPhotoCommand;

        public UserProfileViewModel(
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
            IUserProfileService userProfileService,
            IConnectionsService connectionsService,
            IUserContext userContext,
            ICustomerService customerService,
            IUserRosterService userRosterService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, debounceDispatcher,
                baseTimelineService, permissionService, adminInfoProvider, popupNavigationService, browserService,
                imageControlService, deviceService, linkPreviewService, eventAggregator)
        {
            _userProfileService = userProfileService;
            _connectionsService = connectionsService;
            _userContext = userContext;
            _customerService = customerService;
            _userRosterService = userRosterService;
            TimelineType = TimelineType.UserProfile;
            // ActAsync's token is shared by the connect action and the remove, block and unblock
            // calls; LoadProfileAsync's covers the profile and postings requests.
            CancellationTokenManager.AddCancellationTokens(nameof(LoadProfileAsync), nameof(ActAsync));
        }

        public int? UserProfileId
        {
            get => _userProfileId;
            set => SetProperty(ref _userProfileId, value);
        }

        public UserProfilePageSummary Profile
        {
            get => _profile;
            set
            {
                if (SetProperty(ref _profile, value))
                {
                    // An empty property name tells bindings that every property changed, so all
                    // the flags and lists worked out from Profile are read again.
                    RaisePropertyChanged(string.Empty);
                }
            }
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        /// <summary>
        /// False until OnNavigatedTo sets UserProfileId, since a null id never equals the user's
        /// id.
        /// </summary>
        public bool IsMyProfile => UserProfileId == _userContext.Id;

        public bool HasImage => !string.IsNullOrWhiteSpace(Profile?.ProfileImageUrl);

        /// <summary>
        /// Connected means a connection id exists and neither side still has a request open.
        /// </summary>
        public bool IsConnected => !IsMyProfile && Profile?.ConnectionId != null && !Profile.ConnectionPending && !Profile.ConnectionRequested;

        public bool CanConnect => !IsMyProfile && Profile?.CanConnect == true && !Profile.IsBlocked;

        public bool ConnectionRequested => Profile?.ConnectionRequested == true;

        public bool ConnectionPending => Profile?.ConnectionPending == true;

        public IEnumerable<ProfileInfoDetail> InfoDetails => Profile?.InfoDetails ?? Enumerable.Empty<ProfileInfoDetail>();

        /// <summary>
        /// At most four photos show on the profile; the full gallery opens through
        /// ShowPhotosCommand.
        /// </summary>
        public IEnumerable<string> Photos => Profile?.PhotoImageUrls?.Take(4) ?? Enumerable.Empty<string>();

        public IEnumerable<UserProfileSummary> ConnectionsSummary => Profile?.ConnectionsSummary ?? Enumerable.Empty<UserProfileSummary>();

        /// <summary>
        /// The user's own postings, with skills and work contracts a tap away.
        /// </summary>
        public ObservableRangeCollection<PersonPostingPerUnit> PersonPostings { get; } = new ObservableRangeCollection<PersonPostingPerUnit>();

        public bool CanViewPrivateSection
        {
            get => _canViewPrivateSection;
            set => SetProperty(ref _canViewPrivateSection, value);
        }

        public IAsyncCommand ConnectCommand => _connectCommand ??= ActionCommand(async () =>
        {
            // Value is safe here because the command cannot run while UserProfileId is null.
            var result = await _userProfileService.AddNewConnectionAsync(UserProfileId.Value, GetCancellationToken(nameof(ActAsync)));
            // A successful call can still report that the two share no organisation. The message
            // is shown and false is returned, so the profile is not reloaded.
            if (result.IsSuccess && result.Data?.NoMutualCustomerOrConnected == true)
            {
                await ShowErrorAsync(LocalizationService.Translate("NoMutualOrganisationToConnect"));
                return false;
            }

            return await ShowFailureAsync(result.IsSuccess, result.Errors);
        });

        public IAsyncCommand AcceptConnectionCommand => _acceptConnectionCommand ??= ActionCommand(async () =>
            await ShowFailureAsync(await _connectionsService.AcceptConnection(UserProfileId.Value)));

        public IAsyncCommand RejectConnectionCommand => _rejectConnectionCommand ??= ActionCommand(async () =>
            await ShowFailureAsync(await _connectionsService.RejectConnection(UserProfileId.Value)));

        public IAsyncCommand MessageCommand => _messageCommand ??= new AsyncCommand(() => NavigateAsync(ConnectionOptionsPopupViewModel.ChatRoute,
            new NavigationParameters { { NavigationParameterKeys.CreateMessageThreadForRecipient, UserProfileId } }), () => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        /// <summary>
        /// The options on someone else's profile: the blocked one's, the connection's, or the
        /// not-connected one's.
        /// </summary>
        public IAsyncCommand ShowOptionsCommand => _showOptionsCommand ??= new AsyncCommand(() =>
        {
            // A blocked profile always gets the block popup, even when a connection exists;
            // otherwise the popup depends on IsConnected.
            var route = Profile.IsBlocked
                ? NavigationRoutes.UserProfileBlockProfilePopup
                : IsConnected ? NavigationRoutes.ConnectionAdditionalOptionsPopup : NavigationRoutes.NotConnectedAdditionalOptionsPopup;
            // Without a connection the passed Id is 0. BlockPerson is read by
            // UserProfileBlockProfilePopupViewModel as IsBlocked, which turns its action into
            // unblocking.
            return PopupNavigationService.NavigateAsync(route, new NavigationParameters
            {
                { NavigationParameterKeys.Connection, new ApiConnection { Id = Profile.ConnectionId ?? 0, ConnectedProfileID = Profile.ProfileId, Name = Profile.DisplayName, ImageUrl = Profile.ProfileImageUrl } },
                { NavigationParameterKeys.IsModerator, Profile.CanModerate },
                { NavigationParameterKeys.BlockPerson, Profile.IsBlocked }
            });
        }, () => CanNavigate && Profile != null && !IsMyProfile).ObservesProperty(() => CanNavigate).ObservesProperty(() => Profile).ObservesProperty(() => UserProfileId);

        public IAsyncCommand ShowConnectionsCommand => _showConnectionsCommand ??= new AsyncCommand(() => NavigateAsync(NavigationRoutes.ProfileConnections,
            new NavigationParameters { { NavigationParameterKeys.ProfileId, UserProfileId }, { NavigationParameterKeys.Title, Profile?.DisplayName } }), () => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        public IAsyncCommand ShowPhotosCommand => _showPhotosCommand ??= new AsyncCommand(() => NavigateAsync(NavigationRoutes.UserProfilePhotos,
            new NavigationParameters { { NavigationParameterKeys.ProfileId, UserProfileId } }), () => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        public IAsyncCommand<string> OpenPhotoCommand => _openPhotoCommand ??= new AsyncCommand<string>(photo => PopupNavigationService.NavigateAsync(
            NavigationRoutes.UserProfilePhotoPopup, new NavigationParameters { { NavigationParameterKeys.Image, photo } }), _ => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // UserProfileId wins; ProfileId is only read when UserProfileId is absent.
                if (parameters.TryGetValue(NavigationParameterKeys.UserProfileId, out int id) || parameters.TryGetValue(NavigationParameterKeys.ProfileId, out id))
                {
                    UserProfileId = id;
                }

                // With neither key present, the user's own profile opens.
                UserProfileId ??= _userContext.Id;
                IsModeratorMode = parameters.GetValue<bool>(NavigationParameterKeys.IsModeratorMode);
                IsAdminOrModerator = IsModeratorMode;
                // The timeline loaded is the one of the profile shown.
                TimelineId = UserProfileId.Value;
                await RefreshAsync();
                return;
            }

            // Returning from a popup or page: post option results are handled first, then at most
            // one profile action, in this order. RefreshProfile reloads only when no connection
            // was passed back.
            await HandlePostOptionsResultAsync(parameters);
            var connection = parameters.GetValue<ApiConnection>(NavigationParameterKeys.RemoveConnection);
            var blocked = parameters.GetValue<ApiConnection>(NavigationParameterKeys.BlockConnection);
            var unblocked = parameters.GetValue<ApiConnection>(NavigationParameterKeys.UnblockPerson);
            // Fetched once and captured by whichever action runs below.
            var token = GetCancellationToken(nameof(ActAsync));
            if (connection != null)
            {
                await ActAsync(async () => await ShowFailureAsync(await _connectionsService.RemoveConnectionAsync(connection.ConnectedProfileID, token)));
            }
            else if (blocked != null)
            {
                await ActAsync(async () => await ShowFailureAsync(await _userProfileService.BlockProfileAsync(blocked.ConnectedProfileID, token)));
            }
            else if (unblocked != null)
            {
                await ActAsync(async () => await ShowFailureAsync(await _userProfileService.UnblockConnectionAsync(unblocked.ConnectedProfileID, token)));
            }
            else if (parameters.GetValue<bool>(NavigationParameterKeys.RefreshProfile))
            {
                await RefreshAsync();
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // A connection changed here leaves the lists this profile was opened from to reload.
            if (parameters.GetNavigationMode() == NavigationMode.Back && NeedsRefresh)
            {
                // The flag rides back on the navigation parameters to the page below.
                parameters.Add(NavigationParameterKeys.NeedsRefresh, true);
            }
        }

        protected override async Task RefreshAsync()
        {
            IsRefreshing = true;
            // The timeline and the profile details load at the same time; IsRefreshing clears only
            // after both finish.
            await Task.WhenAll(GetProfileInfoAsync(), LoadProfileAsync());
            IsRefreshing = false;
        }

        private async Task LoadProfileAsync()
        {
            IsBusy = true;
            await InitializeTimelineAsync();
            // Null when the timeline or any part of it failed to load, which empties the name,
            // photos and details.
            Profile = TimelineInfoAndPosts?.ProfileTimeline?.Data?.ProfilePageSummary;
            Title = Profile?.DisplayName;

            var details = await _userProfileService.GetUserProfileAsync(UserProfileId.Value, true, GetCancellationToken(nameof(LoadProfileAsync)));
            // A description the person has turned off, or a failed call, shows nothing.
            Description = details.IsSuccess && details.Data?.DescriptionEnabled == true ? details.Data.Description : null;

            // The organisation is only looked up for the user's own profile, so anyone else's
            // profile never shows the private section.
            var customer = IsMyProfile ? await _customerService.GetSelectedCustomerAsync() : null;
            CanViewPrivateSection = customer?.AppFeatures?.BaseRosteringFeaturesAvailable() == true;
            if (CanViewPrivateSection)
            {
                var postings = await _userRosterService.GetPostingsAsync(false, customer, GetCancellationToken(nameof(LoadProfileAsync)));
                // A failed call empties the postings rather than leaving those of an earlier load.
                PersonPostings.ReplaceRange(postings.IsSuccess && postings.Data != null ? postings.Data : Enumerable.Empty<PersonPostingPerUnit>());
            }

            IsBusy = false;
        }

        /// <summary>
        /// A command that changes where the user stands with this person, then loads the profile
        /// again.
        /// </summary>
        private IAsyncCommand ActionCommand(System.Func<Task<bool>> action)
        {
            // Disabled while busy, so a second action cannot start while one is still running or
            // reloading.
            return new AsyncCommand(() => ActAsync(action), () => CanNavigate && !IsBusy && UserProfileId != null)
                .ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy).ObservesProperty(() => UserProfileId);
        }

        private async Task ActAsync(System.Func<Task<bool>> action)
        {
            IsBusy = true;
            var done = await action();
            IsBusy = false;

            if (done)
            {
                // Set only when the action succeeded, so OnNavigatedFrom only asks the previous
                // page to reload after a real change.
                NeedsRefresh = true;
                await RefreshAsync();
            }
        }

        private async Task<bool> ShowFailureAsync(Loop.Core.RequestHandlers.CommandResult result) => await ShowFailureAsync(result.IsSuccess, result.Errors);

        private async Task<bool> ShowFailureAsync(bool success, IEnumerable<string> errors)
        {
            if (!success)
            {
                await ShowErrorsPopupAsync(errors);
            }

            // The result decides in ActAsync whether the profile is loaded again.
            return success;
        }

        private Task ShowErrorAsync(string message) => ShowErrorsPopupAsync(new[] { message });
    }
}
