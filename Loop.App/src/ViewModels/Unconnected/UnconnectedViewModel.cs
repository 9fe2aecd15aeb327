using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Unconnected
{
    /// <summary>
    /// The screens of a user not connected to an organisation yet: each tells what connecting
    /// brings and offers to connect.
    /// </summary>
    public class UnconnectedViewModel : BaseViewModel
    {
        public UnconnectedViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
        }

        public IAsyncCommand ConnectToOrganizationCommand => _connectToOrganizationCommand ??= new AsyncCommand(
            () => NavigateAsync(NavigationRoutes.ConnectOrganization), () => CanNavigate).ObservesProperty(() => CanNavigate);

        #region Fields

        private IAsyncCommand _connectToOrganizationCommand;

        #endregion
    }
}
