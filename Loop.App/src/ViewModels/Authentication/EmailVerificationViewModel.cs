/*
 * Drives the page a new account waits on until its email is verified. A refresh runs
 * CheckIfEmailVerifiedAsync, which re-identifies the user and moves to the success page once the
 * user context reports the account verified. VerifyEmailAsync sends the link from the email to the
 * server and moves to the success page or the failed page. Leaving goes through an exit popup, and
 * the sign-out happens only when OnNavigatedTo receives that popup's confirmation. Both async
 * checks use cancellation tokens that the constructor registers by method name.
 */
using System;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.App.ViewModels.Authentication.Abstractions;
using Loop.Core.Abstractions;
using Loop.Core.Social.EmailVerification;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Authentication
{
    /// <summary>
    /// Waits for the new account's email to be verified: pulling to refresh asks the server again,
    /// the link from the email verifies it directly, and leaving (after a confirmation) signs out.
    /// </summary>
    public class EmailVerificationViewModel : BaseViewModel, IEmailVerificationViewModel
    {
        public EmailVerificationViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            IUserIdentificationService userIdentificationService,
            IEmailVerificationService emailVerificationService,
            IUserContext userContext,
            ILogoutHandler logoutHandler)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _userIdentificationService = userIdentificationService;
            _emailVerificationService = emailVerificationService;
            _userContext = userContext;
            _logoutHandler = logoutHandler;

            // These names must match the ones later passed to GetCancellationToken;
            // VerifyEmailAsync uses its one token for both of its server calls.
            CancellationTokenManager.AddCancellationTokens(nameof(CheckIfEmailVerifiedAsync), nameof(VerifyEmailAsync));
        }

        public IAsyncCommand NoEmailReceivedCommand => _noEmailReceivedCommand ??= new AsyncCommand(
            () => NavigateAsync(NavigationRoutes.EmailVerificationResend), () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// This only opens the popup; the sign-out waits until OnNavigatedTo receives the popup's
        /// answer.
        /// </summary>
        public IAsyncCommand GoBackIfConfirmedCommand => _goBackIfConfirmedCommand ??= new AsyncCommand(
            () => _popupNavigationService.NavigateAsync(NavigationRoutes.RegistrationProcessExitPopup), () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Back from the exit popup with its confirmation: sign out.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // All three checks are needed: only a back navigation that carries Confirmed set to
            // true signs out. A popup closed without confirming, or any forward arrival, leaves
            // the user on this page.
            if (parameters.GetNavigationMode() == NavigationMode.Back
                && parameters.TryGetValue(NavigationParameterKeys.Confirmed, out bool confirmed) && confirmed)
            {
                await _logoutHandler.LogoutAsync();
            }
        }

        public async Task CheckIfEmailVerifiedAsync()
        {
            IsRefreshing = true;
            try
            {
                var identification = await _userIdentificationService.Identify(GetCancellationToken(nameof(CheckIfEmailVerifiedAsync)));
                // Both conditions must hold; a failed identification or an unverified account
                // leaves the user on this page with nothing shown.
                if (identification.Success && _userContext.IsAccountVerified)
                {
                    await NavigateAsync(NavigationRoutes.EmailVerificationSuccess);
                }
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        public async Task VerifyEmailAsync(Uri uri)
        {
            IsBusy = true;
            try
            {
                var verified = await _emailVerificationService.VerifyEmailAsync(uri.ToString(), GetCancellationToken(nameof(VerifyEmailAsync)));
                if (verified)
                {
                    // Runs only after a successful verification; the navigation below depends on
                    // verified alone, not on this call's result.
                    await _userIdentificationService.Identify(GetCancellationToken(nameof(VerifyEmailAsync)));
                }

                await NavigateAsync(verified ? NavigationRoutes.EmailVerificationSuccess : NavigationRoutes.EmailVerificationFailed);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Pull-to-refresh routes to the same check, so IsRefreshing is set and cleared there.
        /// </summary>
        protected override Task RefreshAsync() => CheckIfEmailVerifiedAsync();

        #region Fields

        private IAsyncCommand _noEmailReceivedCommand;
        private IAsyncCommand _goBackIfConfirmedCommand;
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly IUserIdentificationService _userIdentificationService;
        private readonly IEmailVerificationService _emailVerificationService;
        private readonly IUserContext _userContext;
        private readonly ILogoutHandler _logoutHandler;

        #endregion
    }
}
