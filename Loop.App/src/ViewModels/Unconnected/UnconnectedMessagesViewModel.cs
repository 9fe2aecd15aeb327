/*
 * Adds nothing to the base unconnected screen. It only passes its four services through, so this
 * tab uses ConnectToOrganizationCommand and the base navigation as they are.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Unconnected
{
    /// <summary>
    /// The unconnected home's messages tab.
    /// </summary>
    public class UnconnectedMessagesViewModel : UnconnectedViewModel
    {
        public UnconnectedMessagesViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
        }
    }
}
