/*
 * The user's profile summary is fetched from the admin info provider and stored in UserProfile for
 * binding. This happens on first arrival and again on refresh. The cancellation token for that
 * fetch is registered in the constructor under the method's name, and each load looks it up by the
 * same name. The two commands here open popups, and connecting to an organisation comes from the
 * base class.
 */
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.MainMenu;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Unconnected
{
    /// <summary>
    /// The unconnected home's menu: the user, the parts open to them, what needs an organisation
    /// (the unconnected popup says so), and signing out.
    /// </summary>
    public class UnconnectedMenuViewModel : UnconnectedViewModel
    {
        public UnconnectedMenuViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            IAdminInfoProvider adminInfoProvider)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _adminInfoProvider = adminInfoProvider;

            // This registration must exist before any load asks for the token. Using nameof keeps
            // the registration and the lookup in step if the method is renamed.
            CancellationTokenManager.AddCancellationToken(nameof(LoadUserProfileAsync));
        }

        public UserProfileSummary UserProfile
        {
            get => _userProfile;
            set => SetProperty(ref _userProfile, value);
        }

        /// <summary>
        /// Both commands here open popups rather than pages. They stay enabled only while
        /// CanNavigate is true.
        /// </summary>
        public IAsyncCommand UnconnectedPopupCommand => _unconnectedPopupCommand ??= new AsyncCommand(
            () => _popupNavigationService.NavigateAsync(NavigationRoutes.UnconnectedPopup), () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand LogOutCommand => _logOutCommand ??= new AsyncCommand(
            () => _popupNavigationService.NavigateAsync(NavigationRoutes.LogoutPopup), () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only a New navigation loads the profile. Coming back from a popup or page keeps the
            // profile already shown until a refresh.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                await LoadUserProfileAsync();
            }
        }

        protected override async Task RefreshAsync()
        {
            // IsRefreshing is set only around the profile load, so the refresh indicator stops
            // once the profile has been assigned.
            IsRefreshing = true;
            await LoadUserProfileAsync();
            IsRefreshing = false;
        }

        private async Task LoadUserProfileAsync()
        {
            // The token registered in the constructor is passed to the provider, which lets the
            // manager cancel the fetch. Each call replaces UserProfile.
            UserProfile = await _adminInfoProvider.ProvideAsync(GetCancellationToken(nameof(LoadUserProfileAsync)));
        }

        #region Fields

        private UserProfileSummary _userProfile;
        private IAsyncCommand _unconnectedPopupCommand;
        private IAsyncCommand _logOutCommand;
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly IAdminInfoProvider _adminInfoProvider;

        #endregion
    }
}
