/*
 * Backs the page shown after the email is verified, with two commands. One navigates to the
 * connect-organization page; the other hands control to the login handler to sign in without an
 * organisation. Both commands are built once, on first read, and are enabled only while
 * CanNavigate is true.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Authentication
{
    /// <summary>
    /// The email is verified: connect to an organisation now, or later (the unconnected home).
    /// </summary>
    public class EmailVerificationSuccessViewModel : BaseViewModel
    {
        public EmailVerificationSuccessViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ILoginHandler loginHandler)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _loginHandler = loginHandler;
        }

        public IAsyncCommand ContinueCommand => _continueCommand ??= new AsyncCommand(
            () => NavigateAsync(NavigationRoutes.ConnectOrganization), () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// This command does not navigate by itself; LoginUnconnectedAsync decides where the user
        /// lands.
        /// </summary>
        public IAsyncCommand AssociateLaterCommand => _associateLaterCommand ??= new AsyncCommand(
            () => _loginHandler.LoginUnconnectedAsync(), () => CanNavigate).ObservesProperty(() => CanNavigate);

        #region Fields

        private IAsyncCommand _continueCommand;
        private IAsyncCommand _associateLaterCommand;
        private readonly ILoginHandler _loginHandler;

        #endregion
    }
}
