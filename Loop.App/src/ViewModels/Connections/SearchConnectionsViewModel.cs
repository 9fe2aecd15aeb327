/*
 * Searches within one connection list, chosen on arrival. The constructor gives the pending and
 * suggested models this screen's Connections collection and the view model itself, and registers
 * the cancellation token its actions share. OnNavigatedTo reads the list's status on a new
 * navigation before calling the base. On a return from the unblock confirmation, it unblocks the
 * person and drops them from the results. GetItemsAsync leaves every list but the blocked one to
 * the base and loads blocked people itself.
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
    /// Searches one of the connection lists by the start of a name: the list is the one whose
    /// status the opening screen gives (SearchConnectionType), blocked people included. Each result
    /// offers what its list offers: accepting or rejecting a request, sending one to a suggested
    /// person, looking at a request sent, and unblocking.
    /// </summary>
    public class SearchConnectionsViewModel : BaseConnectionsViewModel
    {
        private readonly IPendingConnectionsModel _pendingConnectionsModel;
        private readonly ISuggestedConnectionsModel _suggestedConnectionsModel;
        private IAsyncCommand<ApiConnection> _acceptConnectionCommand;
        private IAsyncCommand<ApiConnection> _rejectConnectionCommand;
        private IAsyncCommand<ApiConnection> _sendConnectionRequestCommand;
        private IAsyncCommand<ApiConnection> _checkRequestedConnectionStatusCommand;
        private IAsyncCommand<ApiConnection> _unblockConnectionCommand;

        public SearchConnectionsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IConnectionsService connectionsService,
            IPopupNavigationService popupNavigationService,
            IUserProfileService userProfileService,
            IPendingConnectionsModel pendingConnectionsModel,
            ISuggestedConnectionsModel suggestedConnectionsModel)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, connectionsService, popupNavigationService, userProfileService)
        {
            _pendingConnectionsModel = pendingConnectionsModel;
            _suggestedConnectionsModel = suggestedConnectionsModel;
            // Both models are handed the same collection this screen shows, so their accept,
            // reject and send operations act on these results.
            _pendingConnectionsModel.Initialize(Connections, this);
            _suggestedConnectionsModel.Initialize(Connections, this);
            // Registered under the class name; every command here and the unblock call fetch it by
            // that same name, while GetItemsAsync uses its own token name.
            CancellationTokenManager.AddCancellationToken(nameof(SearchConnectionsViewModel));
            // Approved is the list searched when the opening screen gives no SearchConnectionType.
            ConnectionStatus = ConnectionStatus.Approved;
        }

        /// <summary>
        /// Accept and reject go through the pending model and send through the suggested model,
        /// each wrapped by ConnectionCommand.
        /// </summary>
        public IAsyncCommand<ApiConnection> AcceptConnectionCommand => _acceptConnectionCommand ??= ConnectionCommand(
            connection => _pendingConnectionsModel.AcceptConnectionRequestAsync(connection, GetCancellationToken(nameof(SearchConnectionsViewModel))));

        public IAsyncCommand<ApiConnection> RejectConnectionCommand => _rejectConnectionCommand ??= ConnectionCommand(
            connection => _pendingConnectionsModel.RejectConnectionRequestAsync(connection, GetCancellationToken(nameof(SearchConnectionsViewModel))));

        public IAsyncCommand<ApiConnection> SendConnectionRequestCommand => _sendConnectionRequestCommand ??= ConnectionCommand(
            connection => _suggestedConnectionsModel.SendConnectionRequestAsync(connection, GetCancellationToken(nameof(SearchConnectionsViewModel))));

        public IAsyncCommand<ApiConnection> CheckRequestedConnectionStatusCommand => _checkRequestedConnectionStatusCommand ??= ConnectionCommand(
            connection => PopupNavigationService.NavigateAsync(NavigationRoutes.RequestedConnectionPopup,
                new NavigationParameters { { NavigationParameterKeys.Connection, connection } }));

        /// <summary>
        /// Unblocking is not done here. The popup is given the connection, the action type and the
        /// translated title, message and button text. OnNavigatedTo then does the unblocking when a
        /// back navigation brings a connection under the UnblockConnection key.
        /// </summary>
        public IAsyncCommand<ApiConnection> UnblockConnectionCommand => _unblockConnectionCommand ??= ConnectionCommand(
            connection => PopupNavigationService.NavigateAsync(NavigationRoutes.ActionCancelConfirmationPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Connection, connection },
                { NavigationParameterKeys.ActionType, ConfirmationPopupActionType.UnblockConnection },
                { NavigationParameterKeys.ActionTitle, LocalizationService.Translate("UnblockConnection") },
                { NavigationParameterKeys.ActionMessage, LocalizationService.Translate("AreYouSureUnblockConnection") },
                { NavigationParameterKeys.ActionName, LocalizationService.Translate("Unblock") }
            }));

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // The status arrives as an int and is cast to ConnectionStatus. It is read only on a
            // new navigation and is set before base.OnNavigatedTo is called.
            if (parameters.GetNavigationMode() == NavigationMode.New
                && parameters.TryGetValue(NavigationParameterKeys.SearchConnectionType, out int status))
            {
                ConnectionStatus = (ConnectionStatus)status;
            }

            base.OnNavigatedTo(parameters);

            // Only a back navigation that carries a connection under UnblockConnection triggers
            // the unblock.
            if (parameters.GetNavigationMode() == NavigationMode.Back
                && parameters.TryGetValue(NavigationParameterKeys.UnblockConnection, out ApiConnection blocked))
            {
                IsBusy = true;
                // The service is called with the blocked connection's Id and the shared search
                // token.
                var response = await UserProfileService.UnblockConnectionAsync(blocked.Id, GetCancellationToken(nameof(SearchConnectionsViewModel)));
                // Only a successful response removes the person and sets NeedsRefresh; a failed
                // one leaves the list as it was.
                if (response.IsSuccess)
                {
                    NeedsRefresh = true;
                    Connections.Remove(blocked);
                }

                IsBusy = false;
            }
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            // Every status but Blocked is loaded by the base.
            if (ConnectionStatus != ConnectionStatus.Blocked)
            {
                await base.GetItemsAsync(refresh);
                return;
            }

            IsBusy = true;
            // Blocked people are paged by NumberOfItemsToSkip rather than by the count shown; a
            // refresh starts at 0.
            var connections = await ConnectionsService.GetBlockedConnectionsAsync(refresh ? 0 : NumberOfItemsToSkip, NumberOfItemsToFetch,
                SearchTerm, GetCancellationToken(nameof(GetItemsAsync)));
            ShowLoadedConnections(connections, refresh);
            IsBusy = false;
        }
    }
}
