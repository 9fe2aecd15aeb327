/*
 * Holds one command that navigates to the onboarding page with a route starting with '/', inside
 * the navigation container. The command is enabled by CanNavigate and is re-checked whenever that
 * property changes.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.AccountAssociation
{
    /// <summary>
    /// The accounts are linked; Next shows the onboarding.
    /// </summary>
    public class AssociateAccountsSuccessViewModel : BaseViewModel
    {
        public AssociateAccountsSuccessViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
        }

        /// <summary>
        /// Created on first read and cached in _continueCommand, so bindings share one instance.
        /// </summary>
        public IAsyncCommand ContinueCommand => _continueCommand ??= new AsyncCommand(
            () => NavigateAsync($"/{NavigationRoutes.Navigation}/{NavigationRoutes.Onboarding}"), () => CanNavigate).ObservesProperty(() => CanNavigate);

        #region Fields

        private IAsyncCommand _continueCommand;

        #endregion
    }
}
