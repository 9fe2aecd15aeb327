/*
 * Adds nothing to the base unconnected screen. The constructor forwards the four services, and the
 * tab relies entirely on the inherited connect command and navigation handling.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Unconnected
{
    /// <summary>
    /// The unconnected home's notifications tab.
    /// </summary>
    public class UnconnectedNotificationsViewModel : UnconnectedViewModel
    {
        public UnconnectedNotificationsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
        }
    }
}
