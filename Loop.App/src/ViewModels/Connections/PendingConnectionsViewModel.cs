/*
 * Lists the connection requests the user has received. The pending-connections model gets the base
 * Connections collection and this view model, so the accept and reject commands act on that same
 * list. The status set here is Pending.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Connections;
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
    /// The connection requests the user received, each to accept or reject.
    /// </summary>
    public class PendingConnectionsViewModel : BaseConnectionsViewModel
    {
        /// <summary>
        /// Handles accepting and rejecting, working on Connections.
        /// </summary>
        private readonly IPendingConnectionsModel _pendingConnectionsModel;
        private IAsyncCommand<ApiConnection> _acceptConnectionCommand;
        private IAsyncCommand<ApiConnection> _rejectConnectionCommand;

        public PendingConnectionsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IConnectionsService connectionsService,
            IPopupNavigationService popupNavigationService,
            IUserProfileService userProfileService,
            IPendingConnectionsModel pendingConnectionsModel)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, connectionsService, popupNavigationService, userProfileService)
        {
            // Set before the model is initialised, in the constructor.
            ConnectionStatus = ConnectionStatus.Pending;
            _pendingConnectionsModel = pendingConnectionsModel;
            // Passes the model the inherited Connections collection.
            _pendingConnectionsModel.Initialize(Connections, this);
            // Registers the token the accept command takes by name.
            CancellationTokenManager.AddCancellationToken(nameof(AcceptConnectionCommand));
        }

        /// <summary>
        /// Built by the base ConnectionCommand around the model's accept call; reject is built the
        /// same way.
        /// </summary>
        public IAsyncCommand<ApiConnection> AcceptConnectionCommand => _acceptConnectionCommand ??= ConnectionCommand(
            connection => _pendingConnectionsModel.AcceptConnectionRequestAsync(connection, GetCancellationToken(nameof(AcceptConnectionCommand))));

        public IAsyncCommand<ApiConnection> RejectConnectionCommand => _rejectConnectionCommand ??= ConnectionCommand(
            connection => _pendingConnectionsModel.RejectConnectionRequestAsync(connection, GetCancellationToken(nameof(AcceptConnectionCommand))));
    }
}
