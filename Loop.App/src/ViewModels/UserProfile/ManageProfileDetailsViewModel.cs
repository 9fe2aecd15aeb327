/*
 * On first arrival, LoadAsync fetches the current profile and copies its fields straight into the
 * backing fields, so loading does not count as a change. After that, every setter goes through
 * SetDetail, which sets HasChanges only on a real change. The edited bio and the confirmation
 * popup's answer both come back through OnNavigatedTo. SaveAsync writes the trimmed names into the
 * loaded profile object and sends it. On success it clears HasChanges, sets _saved and goes back,
 * and OnNavigatedFrom then adds RefreshProfile. The back button and
 * NeedsUserConfirmationToNavigateBack both read HasChanges.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Social.UserProfiles;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.UserProfile
{
    /// <summary>
    /// The user's own profile details: first and last name, the name shown (where the profile may
    /// change it) and the bio, edited on EditFieldPage. Saving sends them; a name left empty, or
    /// errors the service answers, show the error popup. Leaving with changes not saved asks first
    /// (UserProfileConfirmPopup). A save hands RefreshProfile back to the profile.
    /// </summary>
    public class ManageProfileDetailsViewModel : BaseViewModel, IBackButtonAware
    {
        private readonly IUserProfileService _userProfileService;
        private readonly IPopupNavigationService _popupNavigationService;
        private UserProfileDto _profile;
        private string _firstName;
        private string _lastName;
        private string _displayName;
        private string _description;
        private bool _hasChanges;
        private bool _saved;
        private IAsyncCommand _editBioCommand;
        private IAsyncCommand _saveCommand;

        public ManageProfileDetailsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IUserProfileService userProfileService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _userProfileService = userProfileService;
            _popupNavigationService = popupNavigationService;
            // Both tokens are registered by method name before any load or save can look them up.
            CancellationTokenManager.AddCancellationTokens(nameof(LoadAsync), nameof(SaveAsync));
            Title = localizationService.Translate("ManageProfileDetails");
        }

        public string FirstName
        {
            get => _firstName;
            set => SetDetail(ref _firstName, value);
        }

        public string LastName
        {
            get => _lastName;
            set => SetDetail(ref _lastName, value);
        }

        public string DisplayName
        {
            get => _displayName;
            set => SetDetail(ref _displayName, value);
        }

        public string Description
        {
            get => _description;
            set => SetDetail(ref _description, value);
        }

        /// <summary>
        /// This is false until a profile has loaded. It has no notification of its own; the
        /// all-properties notification in LoadAsync updates it.
        /// </summary>
        public bool CanChangeDisplayName => _profile?.CanChangeDisplayName == true;

        public bool HasChanges
        {
            get => _hasChanges;
            set => SetProperty(ref _hasChanges, value);
        }

        /// <summary>
        /// This passes the current Description to the edit page, and the edited text comes back in
        /// OnNavigatedTo under EditField Bio.
        /// </summary>
        public IAsyncCommand EditBioCommand => _editBioCommand ??= new AsyncCommand(() => NavigateAsync(NavigationRoutes.EditField, new NavigationParameters
        {
            { NavigationParameterKeys.EditField, FieldType.Bio },
            { NavigationParameterKeys.Data, Description }
        }), () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Saving needs a loaded profile. _profile itself is not observed, but LoadAsync sets
        /// IsBusy to false after assigning it, and that change makes the command re-check and
        /// become enabled.
        /// </summary>
        public IAsyncCommand SaveCommand => _saveCommand ??= new AsyncCommand(SaveAsync, () => !IsBusy && _profile != null)
            .ObservesProperty(() => IsBusy);

        /// <summary>
        /// The checks run in order. A New arrival loads the profile. A return carrying EditField
        /// Bio takes the bio. Only other returns are checked for Confirmed.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                await LoadAsync();
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.EditField, out FieldType field) && field == FieldType.Bio)
            {
                // This goes through SetDetail, so a returned bio that differs from the current one
                // sets HasChanges, while the same text does not. The edit page hands back trimmed
                // text, or an empty string when the text was null.
                Description = parameters.GetValue<string>(NavigationParameterKeys.Data);
            }
            else if (parameters.GetValue<bool>(NavigationParameterKeys.Confirmed))
            {
                // Changes dropped in the confirmation popup.
                await NavigateBackAsync();
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // _saved is set only by a successful SaveAsync. Leaving without saving, or after
            // dropping changes, passes no RefreshProfile.
            if (parameters.GetNavigationMode() == NavigationMode.Back && _saved)
            {
                parameters.Add(NavigationParameterKeys.RefreshProfile, true);
            }
        }

        public bool NeedsUserConfirmationToNavigateBack
        {
            // Both directions map onto HasChanges, so a save clearing HasChanges also clears this.
            get => HasChanges;
            set => HasChanges = value;
        }

        public async Task<bool> OnBackButtonPress()
        {
            // With changes pending, the popup opens and false is returned. The page is then left
            // only when the popup returns Confirmed, through OnNavigatedTo.
            if (HasChanges)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.UserProfileConfirmPopup);
                return false;
            }

            // With no changes, the page navigates back itself and returns true.
            await NavigateBackAsync();
            return true;
        }

        private async Task LoadAsync()
        {
            IsBusy = true;
            // If this call fails or returns no data, _profile stays null, the fields stay empty
            // and Save stays disabled.
            var profile = await _userProfileService.GetCurrentUserProfileAsync(true, GetCancellationToken(nameof(LoadAsync)));
            if (profile.IsSuccess && profile.Data != null)
            {
                _profile = profile.Data;
                // Writing the backing fields directly bypasses SetDetail, so the loaded values do
                // not set HasChanges. A single RaisePropertyChanged with an empty name then tells
                // bindings that all properties changed.
                _firstName = _profile.FirstName;
                _lastName = _profile.LastName;
                _displayName = _profile.DisplayName;
                _description = _profile.Description;
                RaisePropertyChanged(string.Empty);
                HasChanges = false;
            }

            IsBusy = false;
        }

        private async Task SaveAsync()
        {
            // A name that is null, empty or only whitespace stops the save before anything is
            // sent. For example, a FirstName of " " shows the error popup. DisplayName is checked
            // even when CanChangeDisplayName is false.
            if (new[] { FirstName, LastName, DisplayName }.Any(string.IsNullOrWhiteSpace))
            {
                await ShowErrorsAsync(new[] { LocalizationService.Translate("ProfileNameRequired") });
                return;
            }

            // The loaded profile object is changed in place before the call. If the save fails, it
            // keeps the new values, and a retry sends them again. Description is not trimmed.
            _profile.FirstName = FirstName.Trim();
            _profile.LastName = LastName.Trim();
            _profile.DisplayName = DisplayName.Trim();
            _profile.Description = Description;

            IsBusy = true;
            var result = await _userProfileService.UpdateProfileAsync(_profile, GetCancellationToken(nameof(SaveAsync)));
            IsBusy = false;

            // The service can report errors inside Data even when IsSuccess is true, so both must
            // be clear to count as saved. For example, IsSuccess true with Data.Errors ["x"] shows
            // ["x"]. IsSuccess false with no Data errors shows result.Errors.
            var errors = result.Data?.Errors?.ToList();
            if (result.IsSuccess && errors?.Any() != true)
            {
                // HasChanges is cleared before leaving, so NeedsUserConfirmationToNavigateBack
                // reports nothing pending when the page goes back.
                HasChanges = false;
                _saved = true;
                await NavigateBackAsync();
            }
            else
            {
                await ShowErrorsAsync(errors?.Any() == true ? errors : result.Errors);
            }
        }

        private Task ShowErrorsAsync(System.Collections.Generic.IEnumerable<string> errors)
        {
            return _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup,
                new NavigationParameters { { NavigationParameterKeys.Messages, errors } });
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the change notification is
        /// raised for FirstName, LastName and so on. Setting the same value does not count as a
        /// change, but typing a value back to its loaded original still does.
        /// </summary>
        private void SetDetail(ref string field, string value, [System.Runtime.CompilerServices.CallerMemberName] string name = "")
        {
            if (SetProperty(ref field, value, name))
            {
                HasChanges = true;
            }
        }
    }
}
