/*
 * Adds nothing to the base unconnected screen. It forwards the four services, so the roster tab
 * offers only the inherited connect command and base navigation.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Unconnected
{
    /// <summary>
    /// The unconnected home's roster tab.
    /// </summary>
    public class UnconnectedRosterViewModel : UnconnectedViewModel
    {
        public UnconnectedRosterViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
        }
    }
}
