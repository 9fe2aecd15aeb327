/*
 * Lets a user whose verification email did not arrive ask the server to send it again, then opens
 * either a confirmation popup or an error popup. The resend call runs under a cancellation token
 * that the constructor registers under the method's name. IsBusy stays true for the whole call,
 * and the resend command is enabled only while IsBusy is false.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.EmailVerification;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Authentication
{
    /// <summary>
    /// Tips for a verification email that did not arrive, and sending it again.
    /// </summary>
    public class EmailVerificationResendViewModel : BaseViewModel
    {
        public EmailVerificationResendViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            IEmailVerificationService emailVerificationService,
            IUserContext userContext)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _emailVerificationService = emailVerificationService;
            _userContext = userContext;

            // Registers the token that ResendEmailAsync later fetches by the same name, so the two
            // strings must match.
            CancellationTokenManager.AddCancellationToken(nameof(ResendEmailAsync));
        }

        public string Email => _userContext.Email;

        public IAsyncCommand ResendEmailCommand => _resendEmailCommand ??= new AsyncCommand(ResendEmailAsync, () => !IsBusy).ObservesProperty(() => IsBusy);

        private async Task ResendEmailAsync()
        {
            IsBusy = true;
            try
            {
                var result = await _emailVerificationService.ResendVerificationEmailAsync(GetCancellationToken(nameof(ResendEmailAsync)));
                // The server's answer says itself whether the email went out.
                if (result.IsSuccess && result.Data?.IsSuccess == true)
                {
                    await _popupNavigationService.NavigateAsync(NavigationRoutes.EmailVerificationSent);
                }
                else
                {
                    // There are two failure sources. If the request itself failed, the result's
                    // own Errors are passed. If the request went through but the server reported
                    // no send, the server's Data.Errors are passed instead, which is null when
                    // Data is null.
                    await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                    {
                        { NavigationParameterKeys.Messages, result.IsSuccess ? result.Data?.Errors : result.Errors }
                    });
                }
            }
            finally
            {
                // Cleared in finally so the command enables again even after a failed or cancelled
                // call.
                IsBusy = false;
            }
        }

        #region Fields

        private IAsyncCommand _resendEmailCommand;
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly IEmailVerificationService _emailVerificationService;
        private readonly IUserContext _userContext;

        #endregion
    }
}
