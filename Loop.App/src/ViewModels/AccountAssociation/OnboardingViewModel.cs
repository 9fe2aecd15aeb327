/*
 * One command, enabled by CanNavigate, runs three steps in order. It identifies the user again
 * with the token registered in the constructor. It then clears the unconnected sign-in flag. Last,
 * it navigates with a route starting with '/' to the loading page, with IsNewSession set to true.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.AccountAssociation
{
    /// <summary>
    /// The tour after connecting to an organisation; at its end the user goes in: the user is
    /// identified again (now with the organisation) and a new session starts through the loading
    /// screen.
    /// </summary>
    public class OnboardingViewModel : BaseViewModel
    {
        public OnboardingViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IUserIdentificationService userIdentificationService,
            IUserContext userContext)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _userIdentificationService = userIdentificationService;
            _userContext = userContext;

            CancellationTokenManager.AddCancellationToken(nameof(AccessAppAsync));
        }

        public IAsyncCommand AccessAppCommand => _accessAppCommand ??= new AsyncCommand(AccessAppAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        private async Task AccessAppAsync()
        {
            IsBusy = true;
            try
            {
                // If identification throws, the flag is not cleared and no navigation happens. The
                // flag is cleared only after Identify completes.
                await _userIdentificationService.Identify(GetCancellationToken(nameof(AccessAppAsync)));
                _userContext.UnconnectedLoggedIn = false;

                await NavigateAsync($"/{NavigationRoutes.Navigation}/{NavigationRoutes.AuthenticationLoading}", new NavigationParameters
                {
                    { NavigationParameterKeys.IsNewSession, true }
                });
            }
            finally
            {
                // Reset in finally, so the busy state ends even when identification or navigation
                // throws.
                IsBusy = false;
            }
        }

        #region Fields

        private IAsyncCommand _accessAppCommand;
        private readonly IUserIdentificationService _userIdentificationService;
        private readonly IUserContext _userContext;

        #endregion
    }
}
