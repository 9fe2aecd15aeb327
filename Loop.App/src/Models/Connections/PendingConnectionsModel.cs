/*
 * Keeps a view's list of pending connection requests in step with the server as requests are
 * accepted or rejected. One of the two Initialize overloads must run first, because it supplies
 * the visual state that every action uses for its busy and refresh flags. Each action sends the
 * new status through the connections service and changes only the local collections on success.
 * When grouped data is in use, an accepted item moves into the Approved group. The Pending group
 * is then cleared and refilled with the newest invite from the server, and the flat Connections
 * list is rebuilt from that group.
 */
using Loop.App.Mvvm;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Connections;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;
using Loop.Framework.Core.Common;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.App.Models.Connections
{
    public class PendingConnectionsModel : IPendingConnectionsModel
    {
        /* Fields */

        private IVisualState _visualState;

        private readonly IConnectionsService _connectionsService;


        /* Properties */

        public ObservableRangeCollection<ApiConnection> Connections { get; private set; }

        public ObservableRangeCollection<ConnectionGroup> GroupedConnections { get; private set; }


        /* Initializers */

        public PendingConnectionsModel(IConnectionsService connectionsService)
        {
            _connectionsService = connectionsService;
        }

        /// <summary>
        /// Flat-list setup: GroupedConnections stays unset, so accept and reject only remove the
        /// item from this list and never fetch a new invite.
        /// </summary>
        public void Initialize(ObservableRangeCollection<ApiConnection> connections, IVisualState visualState)
        {
            Connections = connections;

            _visualState = visualState;
        }

        /// <summary>
        /// Grouped setup: Connections becomes a separate copy of the Pending group's items, so
        /// removing an item from it does not touch the group. If the groups are null or empty,
        /// Connections keeps whatever value it had before.
        /// </summary>
        public void Initialize(ObservableRangeCollection<ConnectionGroup> groupedConnections, IVisualState visualState)
        {
            GroupedConnections = groupedConnections;

            if (groupedConnections != null && groupedConnections.Any())
            {
                var connections = groupedConnections.FirstOrDefault(mn => mn.Status == ConnectionStatus.Pending)?.ToList() ?? new List<ApiConnection>();

                Connections = new ObservableRangeCollection<ApiConnection>(connections);
            }

            _visualState = visualState;
        }


        /* Methods - Accept Connection */

        public async Task<CommandResult<ApiConnection>> AcceptConnectionRequestAsync(
            ApiConnection connection,
            CancellationToken? cancellationToken = null)
        {
            // Both convenience overloads pass on only the item's Id; the lookup in the local lists
            // is done again by that Id.
            return await AcceptConnectionRequestAsync(connection.Id, cancellationToken);
        }

        public async Task<CommandResult<ApiConnection>> AcceptConnectionRequestAsync(
            int connectionId,
            CancellationToken? cancellationToken = null)
        {
            // The busy flag is raised before the server call and lowered only after all local
            // updates, including the follow-up invite fetch, have finished.
            _visualState.IsBusy = true;

            var result = await _connectionsService.UpdateConnectionStatusAsync(connectionId, ConnectionStatus.Approved, cancellationToken);

            if (result.IsSuccess)
            {
                _visualState.NeedsRefresh = true;

                // The lookup is by Id. If the item is not in Connections, the server change still
                // stands and NeedsRefresh is set, but no local list is changed.
                if (Connections?.FirstOrDefault(b => b.Id == connectionId) is { } connection)
                {
                    Connections?.Remove(connection);

                    if (GroupedConnections is not null)
                    {
                        // The status is set before the add so the item matches the Approved group
                        // it joins.
                        connection.Status = ConnectionStatus.Approved;

                        // FirstOrDefault returns null when there is no Approved group, and IndexOf
                        // then gives -1, so the accepted item is not added to any group.
                        var index = GroupedConnections.IndexOf(GroupedConnections.FirstOrDefault(x => x.Status == ConnectionStatus.Approved));

                        if (index >= 0)
                        {
                            // After the add, the group is rebuilt in name order and put back into
                            // its slot, which replaces the item in the outer collection. For
                            // example, accepting Carl into an Approved group of Bob and Dana gives
                            // Bob, Carl, Dana.
                            GroupedConnections[index].Add(connection);

                            // Build a sorted list of connections to be added to the connection group
                            var connectionsSorted = GroupedConnections[index].OrderBy(mn => mn.Name).ToList();

                            // Build a new collection
                            var connectionsGroupNew = new ConnectionGroup(
                                GroupedConnections[index].Name,
                                GroupedConnections[index].Status,
                                connectionsSorted);

                            // Reset Grouped Connections
                            GroupedConnections[index] = connectionsGroupNew;
                        }

                        // Clear Pending Active Connections
                        GroupedConnections
                            .FirstOrDefault(x => x.Status == ConnectionStatus.Pending)?
                            .Clear();

                        // Finally, fetch the latest connection request
                        await GetLatestConnectionInviteAsync(cancellationToken);
                    }
                }
            }

            // This is reached on failure as well, so the busy flag is cleared whether or not the
            // status update succeeded.
            _visualState.IsBusy = false;

            return result;
        }


        /* Methods - Reject Connection */

        public async Task<CommandResult<ApiConnection>> RejectConnectionRequestAsync(
            ApiConnection connection,
            CancellationToken? cancellationToken = null)
        {
            return await RejectConnectionRequestAsync(connection.Id, cancellationToken);
        }

        public async Task<CommandResult<ApiConnection>> RejectConnectionRequestAsync(
            int connectionId,
            CancellationToken? cancellationToken = null)
        {
            _visualState.IsBusy = true;

            var result = await _connectionsService.UpdateConnectionStatusAsync(connectionId, ConnectionStatus.Rejected, cancellationToken);

            if (result.IsSuccess)
            {
                _visualState.NeedsRefresh = true;

                // Same Id lookup as on accept. A rejected item is dropped and is not moved into
                // any other group.
                if (Connections?.FirstOrDefault(b => b.Id == connectionId) is { } connection)
                {
                    Connections?.Remove(connection);

                    // With grouped data, the whole Pending group is emptied and refilled by the
                    // fetch below, so it ends up holding at most the single newest invite.
                    if (GroupedConnections is not null)
                    {
                        // Clear Pending Active Connections
                        GroupedConnections
                            .FirstOrDefault(x => x.Status == ConnectionStatus.Pending)?
                            .Clear();

                        // Finally, fetch the latest connection request
                        await GetLatestConnectionInviteAsync(cancellationToken);
                    }
                }
            }

            _visualState.IsBusy = false;

            return result;
        }


        /* Methods - Refresh */

        private async Task GetLatestConnectionInviteAsync(CancellationToken? cancellationToken = null)
        {
            // This runs only after the caller has emptied the Pending group. If the fetch fails or
            // returns no data, that group stays empty, while Connections keeps its remaining
            // items.
            var connectionInvite = await _connectionsService.GetLatestConnectionInviteAsync(cancellationToken);

            if (connectionInvite.IsSuccess && connectionInvite.Data is not null)
            {
                // If there is no Pending group, nothing is added, but Connections is still rebuilt
                // below, as an empty list.
                GroupedConnections?
                    .FirstOrDefault(x => x.Status == ConnectionStatus.Pending)?
                    .Add(connectionInvite.Data);

                if (GroupedConnections?.Any() == true)
                {
                    var connections = GroupedConnections.FirstOrDefault(mn => mn.Status == ConnectionStatus.Pending)?.ToList() ?? new List<ApiConnection>();

                    // Connections is replaced with a new collection, so anything still holding the
                    // previous instance does not see this update.
                    Connections = new ObservableRangeCollection<ApiConnection>(connections);
                }
            }
        }
    }
}
