/*
 * Lists people with Suggested status and sends a connection request to one of them through the
 * suggested-connections model. In the constructor, the model is given this screen's Connections
 * collection and this view model. The send command runs under a cancellation token registered in
 * the constructor under the command's name.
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
    /// People suggested to the user, each with a button that sends them a connection request.
    /// </summary>
    public class SuggestedConnectionsViewModel : BaseConnectionsViewModel
    {
        private readonly ISuggestedConnectionsModel _suggestedConnectionsModel;
        private IAsyncCommand<ApiConnection> _sendConnectionRequestCommand;

        public SuggestedConnectionsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IConnectionsService connectionsService,
            IPopupNavigationService popupNavigationService,
            IUserProfileService userProfileService,
            ISuggestedConnectionsModel suggestedConnectionsModel)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, connectionsService, popupNavigationService, userProfileService)
        {
            ConnectionStatus = ConnectionStatus.Suggested;
            _suggestedConnectionsModel = suggestedConnectionsModel;
            // The model is initialised with the same collection the screen shows, so requests it
            // sends act on these items.
            _suggestedConnectionsModel.Initialize(Connections, this);
            // The token is registered and later fetched by nameof(SendConnectionRequestCommand),
            // so a rename keeps the two names matched.
            CancellationTokenManager.AddCancellationToken(nameof(SendConnectionRequestCommand));
        }

        /// <summary>
        /// ConnectionCommand hands the tapped connection straight to the model along with that
        /// token.
        /// </summary>
        public IAsyncCommand<ApiConnection> SendConnectionRequestCommand => _sendConnectionRequestCommand ??= ConnectionCommand(
            connection => _suggestedConnectionsModel.SendConnectionRequestAsync(connection, GetCancellationToken(nameof(SendConnectionRequestCommand))));
    }
}
