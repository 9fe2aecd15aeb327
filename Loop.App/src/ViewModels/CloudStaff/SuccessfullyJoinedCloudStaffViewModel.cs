/*
 * Confirms that the user joined cloud staff. The GotIt command hands the parameters from the
 * page's first arrival to CloudStaffFlow.LeaveAsync, along with the login handler, which decides
 * where the app goes next.
 */
using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CloudStaff
{
    /// <summary>
    /// Tells the user they joined cloud staff; got it goes on to the app (or back to the menu).
    /// </summary>
    public class SuccessfullyJoinedCloudStaffViewModel : BaseViewModel
    {
        private readonly ILoginHandler _loginHandler;
        /// <summary>
        /// Starts empty, so GotIt still passes a parameters object if no new navigation has stored
        /// one.
        /// </summary>
        private INavigationParameters _parameters = new NavigationParameters();
        private IAsyncCommand _gotItCommand;

        public SuccessfullyJoinedCloudStaffViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ILoginHandler loginHandler)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _loginHandler = loginHandler;
        }

        /// <summary>
        /// Enabled only while CanNavigate, and re-evaluated whenever it changes.
        /// </summary>
        public IAsyncCommand GotItCommand => _gotItCommand ??= new AsyncCommand(
            () => CloudStaffFlow.LeaveAsync(NavigationService, _loginHandler, _parameters), () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Only the first arrival supplies the parameters; coming back from another page keeps
            // them.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _parameters = parameters;
            }
        }
    }
}
