/*
 * Keeps the settings screen's language label and its two popup-driven flows, and acts on their
 * answers only when the screen is returned to. A language switch restarts navigation at the home
 * menu that suits the kind of session. A delete-account answer either runs the deletion and forces
 * a logout, or shows the message it carries in the error popup. Both commands follow CanNavigate,
 * and deleting is also blocked while IsBusy is set, which DeleteAccountAsync keeps on for the
 * length of the request.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Application.Commands.DeleteAccount.DeleteAccount;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Menu
{
    /// <summary>
    /// Settings and privacy: the app's language, profile settings, blocked people, policies, about
    /// and deleting the account. A language switched in the languages popup reopens the home screen
    /// so every screen shows the new language. Deleting the account asks first (the delete account
    /// popup, which signs the user in again); once it allows it the account is deleted and the user
    /// signed out, and a failure shows the error popup.
    /// </summary>
    public class SettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// Route of the confirmation popup; its answer is read back in OnNavigatedTo under the
        /// CanDeleteAccount key.
        /// </summary>
        public const string DeleteAccountPopupRoute = "DeleteAccountPopup";

        private readonly IPopupNavigationService _popupNavigationService;
        private readonly IDeleteAccountCommandHandler _deleteAccountCommandHandler;
        private readonly ILogoutHandler _logoutHandler;
        private readonly IUserContext _userContext;
        private string _languageName;
        private IAsyncCommand _openLanguagesCommand;
        private IAsyncCommand _deleteAccountCommand;

        public SettingsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            IDeleteAccountCommandHandler deleteAccountCommandHandler,
            ILogoutHandler logoutHandler,
            IUserContext userContext)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _deleteAccountCommandHandler = deleteAccountCommandHandler;
            _logoutHandler = logoutHandler;
            _userContext = userContext;
            // Registers the token that DeleteAccountAsync later fetches by the same name.
            CancellationTokenManager.AddCancellationToken(nameof(DeleteAccountAsync));
            Title = localizationService.Translate("SettingsAndPrivacy");
            // Computed once from the current culture's name; nothing in this class updates it
            // afterwards.
            LanguageName = localizationService.GetCultureDisplayName(localizationService.CultureInfo.Name);
        }

        public string LanguageName
        {
            get => _languageName;
            set => SetProperty(ref _languageName, value);
        }

        /// <summary>
        /// Profile settings and blocked people need a connected account.
        /// </summary>
        public bool IsConnected => !_userContext.UnconnectedLoggedIn;

        /// <summary>
        /// The popup's outcome is read in OnNavigatedTo through the LanguageSwitched key when this
        /// screen is returned to.
        /// </summary>
        public IAsyncCommand OpenLanguagesCommand => _openLanguagesCommand ??= new AsyncCommand(
            () => _popupNavigationService.NavigateAsync(NavigationRoutes.LanguagesPopup), () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Observing IsBusy disables the command while DeleteAccountAsync waits on the handler, so
        /// a second deletion cannot start.
        /// </summary>
        public IAsyncCommand DeleteAccountCommand => _deleteAccountCommand ??= new AsyncCommand(
            () => _popupNavigationService.NavigateAsync(DeleteAccountPopupRoute), () => CanNavigate && !IsBusy)
            .ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only a return from a popup or pushed screen carries answers; the first arrival does
            // nothing.
            if (parameters.GetNavigationMode() != NavigationMode.Back)
            {
                return;
            }

            // A language switch takes precedence over any deletion answer in the same parameters.
            if (parameters.TryGetValue(NavigationParameterKeys.LanguageSwitched, out bool switched) && switched)
            {
                // Unconnected sessions have their own home menu, so the target depends on the
                // session kind.
                var home = _userContext.UnconnectedLoggedIn ? NavigationRoutes.UnconnectedHomeMenu : NavigationRoutes.HomeMenu;
                await NavigationService.NavigateAsync($"/{NavigationRoutes.Navigation}/{home}");
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.CanDeleteAccount, out bool canDelete))
            {
                // A refusal with a missing or empty message shows nothing at all.
                if (canDelete)
                {
                    await DeleteAccountAsync();
                }
                else if (parameters.TryGetValue(NavigationParameterKeys.Message, out string message) && !string.IsNullOrEmpty(message))
                {
                    await ShowErrorAsync(message);
                }
            }
        }

        private async Task DeleteAccountAsync()
        {
            // Setting IsBusy disables DeleteAccountCommand until the handler answers, and it is
            // cleared before the outcome is shown.
            IsBusy = true;
            var result = await _deleteAccountCommandHandler.HandleAsync(GetCancellationToken(nameof(DeleteAccountAsync)));
            IsBusy = false;

            if (result.IsSuccess)
            {
                // Success signs the user out without asking again.
                await _logoutHandler.ForceLogoutAsync();
            }
            else
            {
                // Falls back to the translated UnknownError text when the failed result carries no
                // error of its own.
                await ShowErrorAsync(string.IsNullOrEmpty(result.Error) ? LocalizationService.Translate("UnknownError") : result.Error);
            }
        }

        private Task ShowErrorAsync(string message)
        {
            return _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup,
                new NavigationParameters { { NavigationParameterKeys.Message, message } });
        }
    }
}
