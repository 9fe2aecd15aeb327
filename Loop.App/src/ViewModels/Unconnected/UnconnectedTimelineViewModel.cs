/*
 * Adds nothing to the base unconnected screen. Its constructor passes the four services on, and
 * the timeline tab uses the inherited connect command and navigation unchanged.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Unconnected
{
    /// <summary>
    /// The unconnected home's timeline tab.
    /// </summary>
    public class UnconnectedTimelineViewModel : UnconnectedViewModel
    {
        public UnconnectedTimelineViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
        }
    }
}
