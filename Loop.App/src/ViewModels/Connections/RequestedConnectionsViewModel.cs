/*
 * Lists the connection requests the user sent, using the Requested status on the shared
 * connections base. Its one command opens the requested-connection popup for a chosen connection.
 * That popup, when confirmed, closes with the connection under the remove-connection key.
 */
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Connections;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Social.UserProfiles;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Connections
{
    /// <summary>
    /// The connection requests the user sent that are still waiting; one can be looked at and
    /// withdrawn (RequestedConnectionPopup).
    /// </summary>
    public class RequestedConnectionsViewModel : BaseConnectionsViewModel
    {
        private IAsyncCommand<ApiConnection> _checkRequestedConnectionStatusCommand;

        public RequestedConnectionsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IConnectionsService connectionsService,
            IPopupNavigationService popupNavigationService,
            IUserProfileService userProfileService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, connectionsService, popupNavigationService, userProfileService)
        {
            // The same base serves the other lists; this status marks this one as the requests
            // sent.
            ConnectionStatus = ConnectionStatus.Requested;
        }

        /// <summary>
        /// The connection goes to the popup whole, under the Connection key that
        /// ConnectionConfirmPopupViewModel reads in OnNavigatedTo.
        /// </summary>
        public IAsyncCommand<ApiConnection> CheckRequestedConnectionStatusCommand => _checkRequestedConnectionStatusCommand ??= ConnectionCommand(
            connection => PopupNavigationService.NavigateAsync(NavigationRoutes.RequestedConnectionPopup,
                new NavigationParameters { { NavigationParameterKeys.Connection, connection } }));
    }
}
