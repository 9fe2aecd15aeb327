/*
 * SignInAsync asks the authentication service to log in and passes the result to
 * CompleteAuthenticationAsync. That method is protected, so derived view models can pass it
 * results of their own. The checks run in a fixed order: a login error, a block, a failed
 * identification, an unverified account, and last whether any customers are stored. Errors open a
 * popup that carries the message, and failed logins are reported to analytics. Both commands
 * depend on IsBusy, so neither can start while a sign-in runs.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.App.ViewModels.Authentication.Abstractions;
using Loop.Core.Abstractions;
using Loop.Core.Authentication;
using Loop.Core.Customers;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Authentication
{
    /// <summary>
    /// The signed-out start: sign in, or go to the sign-up landing. After the sign-in server
    /// answers, the user is identified and sent on: a blocked user to the blocked screen, an
    /// unverified email to its verification, a member of an organisation through the loading
    /// screen to home, anyone else to the unconnected home.
    /// </summary>
    public class AuthenticationViewModel : BaseViewModel, IAuthenticationViewModel
    {
        public AuthenticationViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            IAuthenticationService authenticationService,
            IUserIdentificationService userIdentificationService,
            IUserContext userContext,
            ICustomerStorage customerStorage,
            ILoginHandler loginHandler,
            IAppEventAnalytics appEventAnalytics)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            PopupNavigationService = popupNavigationService;
            AuthenticationService = authenticationService;
            _userIdentificationService = userIdentificationService;
            UserContext = userContext;
            _customerStorage = customerStorage;
            _loginHandler = loginHandler;
            _appEventAnalytics = appEventAnalytics;

            // One cancellation token for each command, under the method names that
            // GetCancellationToken uses.
            CancellationTokenManager.AddCancellationTokens(nameof(SignInAsync), nameof(SignUpAsync));
        }

        public IAsyncCommand SignInCommand => _signInCommand ??= new AsyncCommand(SignInAsync, () => !IsBusy).ObservesProperty(() => IsBusy);

        public IAsyncCommand SignUpCommand => _signUpCommand ??= new AsyncCommand(SignUpAsync, () => !IsBusy).ObservesProperty(() => IsBusy);

        /// <summary>
        /// Opens the sign-up landing; the landing's own view model signs up.
        /// </summary>
        public virtual Task SignUpAsync() => NavigateAsync(NavigationRoutes.RegistrationLanding);

        protected IPopupNavigationService PopupNavigationService { get; }

        protected IAuthenticationService AuthenticationService { get; }

        protected IUserContext UserContext { get; }

        private async Task SignInAsync()
        {
            IsBusy = true;
            try
            {
                var result = await AuthenticationService.LoginAsync(cancellationToken: GetCancellationToken(nameof(SignInAsync)));
                await CompleteAuthenticationAsync(result);
            }
            finally
            {
                // Reset in finally, so a login that throws still enables both commands again.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Identifies the user the sign-in server let in and opens the screen that fits them.
        /// </summary>
        protected async Task CompleteAuthenticationAsync(AuthenticationResult result)
        {
            // An error stops here, before identification, and no sign-in flag is changed.
            if (result.IsError)
            {
                _appEventAnalytics.TrackLoginEvent(false, result.Error);
                await ShowErrorAsync(result.Error);
                return;
            }

            // Called without a token, so this step cannot be cancelled from this view model.
            var identification = await _userIdentificationService.Identify();

            // A block reported by either the identification or the user context comes before every
            // other check, even a failed identification.
            if (identification.IsBlocked || UserContext.Blocked)
            {
                await NavigationService.NavigateAsync($"/{NavigationRoutes.Navigation}/{NavigationRoutes.BlockedUser}");
                return;
            }

            if (!identification.Success)
            {
                // Analytics gets a fixed reason, while the user sees the translated unknown error.
                _appEventAnalytics.TrackLoginEvent(false, "Identification failed");
                await ShowErrorAsync(LocalizationService.Translate("UnknownError"));
                return;
            }

            if (!UserContext.IsAccountVerified)
            {
                // Signed in, so a restart comes back to the verification.
                UserContext.LoggedIn = true;
                await NavigationService.NavigateAsync($"/{NavigationRoutes.Navigation}/{NavigationRoutes.EmailVerification}");
                return;
            }

            // A null or empty customer list sends the user to the login handler's unconnected
            // sign-in. Any stored customer starts a new session through the loading screen.
            var customers = await _customerStorage.GetCustomersAsync();
            if (customers?.Any() == true)
            {
                // Same route and IsNewSession value as the end of the onboarding, so both ways
                // into the app go through the same loading start.
                await NavigationService.NavigateAsync($"/{NavigationRoutes.Navigation}/{NavigationRoutes.AuthenticationLoading}", new NavigationParameters
                {
                    { NavigationParameterKeys.IsNewSession, true }
                });
            }
            else
            {
                await _loginHandler.LoginUnconnectedAsync();
            }
        }

        /// <summary>
        /// Every error popup here goes through this method, with the text under the Message key.
        /// </summary>
        private Task ShowErrorAsync(string message)
        {
            return PopupNavigationService.NavigateAsync(NavigationRoutes.AuthenticationErrorPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Message, message }
            });
        }

        #region Fields

        private IAsyncCommand _signInCommand;
        private IAsyncCommand _signUpCommand;
        private readonly IUserIdentificationService _userIdentificationService;
        private readonly ICustomerStorage _customerStorage;
        private readonly ILoginHandler _loginHandler;
        private readonly IAppEventAnalytics _appEventAnalytics;

        #endregion
    }
}
