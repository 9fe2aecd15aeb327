/*
 * Reads the profile's visibility once on first arrival and shows it, and sends a new value
 * whenever the user flips the switch. Values coming from the service go through ShowVisibility,
 * which raises _loading so the setter does not treat them as a user change and send them straight
 * back. Every call uses the one cancellation token registered under the class name.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Core.Social.UserProfiles;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.UserProfile
{
    /// <summary>
    /// Whether the user's profile is visible to people they are not connected to, switched here
    /// and sent at once; the switch shows what the service answers. Also the ways to the profile's
    /// details and the people blocked.
    /// </summary>
    public class ProfileSettingsViewModel : BaseViewModel
    {
        private readonly IUserProfileService _userProfileService;
        private bool _isProfileVisible;
        private bool _loading;
        private IAsyncCommand _updateVisibilityCommand;

        public ProfileSettingsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IUserProfileService userProfileService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _userProfileService = userProfileService;
            // Registered once here; both the load and the update fetch it by this same key.
            CancellationTokenManager.AddCancellationToken(nameof(ProfileSettingsViewModel));
            Title = localizationService.Translate("ProfileSettings");
        }

        public bool IsProfileVisible
        {
            get => _isProfileVisible;
            set
            {
                // Only a real change made outside ShowVisibility sends an update. A value that is
                // already shown, or one being written while _loading is set, only updates the
                // property.
                if (SetProperty(ref _isProfileVisible, value) && !_loading)
                {
                    UpdateVisibilityCommand.Execute(null);
                }
            }
        }

        public IAsyncCommand UpdateVisibilityCommand => _updateVisibilityCommand ??= new AsyncCommand(UpdateVisibilityAsync);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Coming back from another page keeps the switch as it is and does not ask the service
            // again.
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            IsBusy = true;
            var visible = await _userProfileService.IsUserProfileVisibleAsync(GetCancellationToken(nameof(ProfileSettingsViewModel)));
            // On failure the switch keeps the value it already had, which on first arrival is
            // false.
            if (visible.IsSuccess)
            {
                ShowVisibility(visible.Data);
            }

            IsBusy = false;
        }

        private async Task UpdateVisibilityAsync()
        {
            IsBusy = true;
            var result = await _userProfileService.UpdateUserProfileVisibilityAsync(IsProfileVisible, GetCancellationToken(nameof(ProfileSettingsViewModel)));
            // On failure the switch goes back to where it was before the tap: switching on, then a
            // failed call, shows it off again.
            ShowVisibility(result.IsSuccess ? result.Data : !IsProfileVisible);
            IsBusy = false;
        }

        private void ShowVisibility(bool visible)
        {
            // Must be set before the write and cleared after it, or the setter would send this
            // value back as a new update.
            _loading = true;
            IsProfileVisible = visible;
            _loading = false;
        }
    }
}
