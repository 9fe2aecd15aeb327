/*
 * Backs the sign-up landing page by reusing the sign-in flow of AuthenticationViewModel. The
 * constructor only passes every service up to the base, and SignUpAsync is the one override. It
 * asks the authentication service to run a sign-up under the token named after SignUpAsync, then
 * hands the result to the base's CompleteAuthenticationAsync, the same completion step a sign-in
 * uses.
 */
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Authentication;
using Loop.Core.Customers;
using Loop.Core.Users;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Authentication
{
    /// <summary>
    /// The sign-up landing: Continue opens the sign-in server's sign-up, and the new account goes on
    /// as a sign-in does (to its email verification first).
    /// </summary>
    public class RegistrationLandingViewModel : AuthenticationViewModel
    {
        public RegistrationLandingViewModel(INavigationService navigationService,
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
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, popupNavigationService,
                authenticationService, userIdentificationService, userContext, customerStorage, loginHandler, appEventAnalytics)
        {
        }

        public override async Task SignUpAsync()
        {
            // IsBusy stays true across both the sign-up and the completion step and is cleared in
            // finally, so it also resets when either step throws.
            IsBusy = true;
            try
            {
                var result = await AuthenticationService.SignUpAsync(GetCancellationToken(nameof(SignUpAsync)));
                await CompleteAuthenticationAsync(result);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
