/*
 * The people overview page. It loads the connections grouped by status into GroupedConnections,
 * and the pending-connections model gets that collection and this view model, so that accept and
 * reject act on it. ViewAll opens the full pending or approved list. Returning with a removed or
 * blocked connection reloads the groups.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Connections;
using Loop.Framework.Core.Common;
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
    /// The people section: the latest connection request received, to accept or reject, above the
    /// people the user is connected to, each group with a way to see all of it.
    /// </summary>
    public class ConnectionsViewModel : ApprovedConnectionsViewModel
    {
        /// <summary>
        /// Handles accepting and rejecting requests, working on GroupedConnections.
        /// </summary>
        private readonly IPendingConnectionsModel _pendingConnectionsModel;
        private IAsyncCommand<ApiConnection> _acceptConnectionCommand;
        private IAsyncCommand<ApiConnection> _rejectConnectionCommand;
        private IAsyncCommand<ConnectionStatus> _viewAllCommand;

        public ConnectionsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IConnectionsService connectionsService,
            IPopupNavigationService popupNavigationService,
            IUserProfileService userProfileService,
            IPendingConnectionsModel pendingConnectionsModel)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, connectionsService, popupNavigationService, userProfileService)
        {
            _pendingConnectionsModel = pendingConnectionsModel;
            // First given the still-empty collection, then given it again after every successful
            // load.
            _pendingConnectionsModel.Initialize(GroupedConnections, this);
            // Registers the token the accept command takes by name.
            CancellationTokenManager.AddCancellationToken(nameof(AcceptConnectionCommand));
            Title = localizationService.Translate("People");
        }

        /// <summary>
        /// The same instance lives for the page's lifetime; loads replace its contents, never the
        /// collection itself.
        /// </summary>
        public ObservableRangeCollection<ConnectionGroup> GroupedConnections { get; } = new ObservableRangeCollection<ConnectionGroup>();

        /// <summary>
        /// Built by the base ConnectionCommand around the model's accept call.
        /// </summary>
        public IAsyncCommand<ApiConnection> AcceptConnectionCommand => _acceptConnectionCommand ??= ConnectionCommand(
            connection => _pendingConnectionsModel.AcceptConnectionRequestAsync(connection, GetCancellationToken(nameof(AcceptConnectionCommand))));

        /// <summary>
        /// The reject command is built the same way, around the model's reject call.
        /// </summary>
        public IAsyncCommand<ApiConnection> RejectConnectionCommand => _rejectConnectionCommand ??= ConnectionCommand(
            connection => _pendingConnectionsModel.RejectConnectionRequestAsync(connection, GetCancellationToken(nameof(AcceptConnectionCommand))));

        /// <summary>
        /// Opens the whole list of the group whose status is the parameter.
        /// </summary>
        public IAsyncCommand<ConnectionStatus> ViewAllCommand => _viewAllCommand ??= new AsyncCommand<ConnectionStatus>(
            status => NavigateAsync(status == ConnectionStatus.Pending ? NavigationRoutes.PendingConnections : NavigationRoutes.ApprovedConnections),
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Runs as async void, so the caller does not wait for the reload.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A connection removed or blocked from here leaves the groups to load again.
            if (parameters.ContainsKey(NavigationParameterKeys.RemoveConnection) || parameters.ContainsKey(NavigationParameterKeys.BlockConnection))
            {
                // Only the presence of either key triggers the refresh, not its value.
                await GetItemsAsync(true);
            }
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;
            // The token is taken by the name GetItemsAsync.
            var groups = await ConnectionsService.GetGroupedConnectionsAsync(GetCancellationToken(nameof(GetItemsAsync)));
            // A failed load, or one with no data, leaves the groups shown before.
            if (groups.IsSuccess && groups.Data != null)
            {
                GroupedConnections.ReplaceRange(groups.Data);
                // Passes the collection to the model again after each replace.
                _pendingConnectionsModel.Initialize(GroupedConnections, this);
            }

            // IsEmpty is true only when no group has an item. For example, groups pending 0 and
            // approved 0 give true, and one item anywhere gives false.
            IsEmpty = !GroupedConnections.Any(x => x.Any());
            IsBusy = false;
        }
    }
}
