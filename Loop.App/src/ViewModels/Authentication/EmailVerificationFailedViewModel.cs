using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Authentication
{
    /// <summary>
    /// The verification link did not verify the email; the page only goes back.
    /// </summary>
    public class EmailVerificationFailedViewModel : BaseViewModel
    {
        public EmailVerificationFailedViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
        }
    }
}
