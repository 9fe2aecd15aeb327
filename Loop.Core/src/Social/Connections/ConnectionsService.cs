/*
 * Manages social connections: sending, accepting, rejecting and removing connection requests,
 * changing a connection's status, and listing, searching and grouping connections. Most methods
 * wrap a single ISocialApiClient call in a lambda for the query or command handler. Where no
 * profile id is passed in, the user id comes from IUserContext. Two methods post-process their
 * results: blocked profiles are mapped to ApiConnection, and the grouped view runs two queries at
 * once and hands both results to IConnectionsFactory. Failed results are carried into the new
 * result type through the query handler's two-type FromResult overload instead of being mapped
 * item by item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Users;

namespace Loop.Core.Social.Connections
{
    public class ConnectionsService : IConnectionsService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IConnectionsFactory _connectionsFactory;
        private readonly IUserContext _userContext;

        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;

        public ConnectionsService(
            ISocialApiClient socialApiClient,
            IConnectionsFactory connectionsFactory,
            IUserContext userContext,
            IQueryHandler queryHandler,
            ICommandHandler commandHandler
        )
        {
            _socialApiClient = socialApiClient;
            _connectionsFactory = connectionsFactory;
            _userContext = userContext;

            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
        }

        public async Task<CommandResult<ApiConnectionResponse>> AddNewConnection(int profileId,
            CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync<ApiConnectionResponse>(() =>
                _socialApiClient.AddNewConnection(profileId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike AddNewConnection, AcceptConnection and RejectConnection take no cancellation
        /// token, so these two requests cannot be cancelled from here.
        /// </summary>
        public async Task<CommandResult> AcceptConnection(int profileId)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                _socialApiClient.AcceptConnection(profileId)).ConfigureAwait(false);
        }

        public async Task<CommandResult> RejectConnection(int profileId)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                _socialApiClient.RejectConnection(profileId)).ConfigureAwait(false);
        }

        public async Task<QueryResult<List<ApiConnection>>> GetConnectionsAsync(ConnectionStatus status,
            int pageNumber = 0, int take = 20, string startsWith = "", CancellationToken? cancellationToken = null)
        {
            // Approved connections are fetched as the current user's profile connections instead
            // of through the status query. pageNumber is passed on in the skip position of that
            // call.
            if (status == ConnectionStatus.Approved)
            {
                return await GetCurrentProfileConnectionsAsync(pageNumber, take, startsWith, cancellationToken)
                    .ConfigureAwait(false);
            }

            return await _queryHandler.HandleRemoteQueryAsync(() =>
                _socialApiClient.GetConnectionsAsync(status, pageNumber, take, startsWith, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<QueryResult<List<ApiConnection>>> GetBlockedConnectionsAsync(int pageNumber = 0,
            int take = 20, string startsWith = "", CancellationToken? cancellationToken = null)
        {
            var result = await _queryHandler.HandleRemoteQueryAsync(() =>
                _socialApiClient.GetBlockedProfiles(pageNumber, take, startsWith, cancellationToken)).ConfigureAwait(false);

            // Only a successful result with data is converted, item by item, through
            // ApiProfileSummary.ToApiConnection. A failure, or a success with null Data, goes to
            // the FromResult overload that re-types the result as List<ApiConnection>.
            if (result.IsSuccess && result.Data != null)
            {
                List<ApiConnection> blockedConnections = result.Data
                    .ConvertAll(ApiProfileSummary.ToApiConnection);

                return _queryHandler.FromResult(blockedConnections);
            }

            return _queryHandler.FromResult<List<ApiProfileSummary>, List<ApiConnection>>(result);
        }

        public async Task<CommandResult> RemoveConnectionAsync(int profileId,
            CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                _socialApiClient.RemoveConnectionAsync(profileId, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult<ApiConnection>> UpdateConnectionStatusAsync(int connectionId,
            ConnectionStatus newStatus, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                    _socialApiClient.UpdateConnectionStatusAsync(connectionId, newStatus, cancellationToken))
                .ConfigureAwait(false);
        }

        public async Task<QueryResult<List<ApiConnection>>> SearchConnectionsAsync(string startsWith, int skip = 0,
            int take = 20, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
                _socialApiClient.SearchConnectionsAsync(startsWith, skip, take, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<QueryResult<List<ApiConnection>>> GetProfileConnectionsAsync(int profileId, int skip = 0,
            int take = 20, string startsWith = "", CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
                _socialApiClient.GetProfileConnectionsAsync(profileId, skip, take, startsWith, cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Uses _userContext.Id as the profile id, so it lists connections of the user held by
        /// IUserContext, not of an arbitrary profile.
        /// </summary>
        public async Task<QueryResult<List<ApiConnection>>> GetCurrentProfileConnectionsAsync(int skip = 0,
            int take = 20, string startsWith = "", CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
                _socialApiClient.GetProfileConnectionsAsync(_userContext.Id, skip, take, startsWith, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Differs from GetCurrentProfileConnectionsAsync only in the API endpoint it calls. The
        /// user id, paging and filter are the same.
        /// </summary>
        public async Task<QueryResult<List<ApiConnection>>> GetAllProfileConnectionsAsync(int skip = 0, int take = 20,
            string startsWith = "", CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
                _socialApiClient.GetAllProfileConnectionsAsync(_userContext.Id, skip, take, startsWith, cancellationToken))
                .ConfigureAwait(false);
        }

        public async Task<QueryResult<IList<ConnectionGroup>>> GetGroupedConnectionsAsync(
            CancellationToken? cancellationToken = null)
        {
            //Concurrent calls
            var getLatestConnectionInvite = GetLatestConnectionInviteAsync(cancellationToken);
            // This goes through the Approved branch of GetConnectionsAsync, so it reads the
            // current user's connections with skip 0 and take 20, while the invite query runs
            // alongside it.
            var getConnectedPeople = GetConnectionsAsync(ConnectionStatus.Approved, 0, 20, string.Empty, cancellationToken);

            // WhenAll throws if either task faults. Once it returns, both tasks are complete, so
            // the two awaits below only unwrap the results and do not wait.
            await Task.WhenAll(getLatestConnectionInvite, getConnectedPeople).ConfigureAwait(false);

            var latestConnectionInvite = await getLatestConnectionInvite;
            var connectedPeopleResult = await getConnectedPeople;


            // Only the connections query decides success. If the invite result's Data is null, for
            // whatever reason, the invite list is empty and the factory still builds the groups.
            if (connectedPeopleResult.IsSuccess)
            {
                var latestInvite = latestConnectionInvite.Data != null
                    ? new List<ApiConnection> { latestConnectionInvite.Data }
                    : new List<ApiConnection>();

                var groupedConnections =
                    _connectionsFactory.GetGroupedConnections(latestInvite, connectedPeopleResult.Data);

                return _queryHandler.FromResult(groupedConnections);
            }

            // On failure the connections result is re-typed for the caller, and the invite result
            // is dropped.
            return _queryHandler.FromResult<List<ApiConnection>, IList<ConnectionGroup>>(connectedPeopleResult);
        }

        /// <summary>
        /// Requests pending connections with skip 0 and take 1, so the list holds at most one item.
        /// FirstOrDefault returns that invite, or null when the list is empty, and the result still
        /// counts as a success.
        /// </summary>
        public async Task<QueryResult<ApiConnection>> GetLatestConnectionInviteAsync(
            CancellationToken? cancellationToken = null)
        {
            var result = await _queryHandler.HandleRemoteQueryAsync(() =>
                _socialApiClient.GetConnectionsAsync(ConnectionStatus.Pending, 0, 1, string.Empty, cancellationToken))
                .ConfigureAwait(false);

            if (result.IsSuccess)
            {
                return _queryHandler.FromResult(result.Data.FirstOrDefault());
            }

            return _queryHandler.FromResult<List<ApiConnection>, ApiConnection>(result);
        }
    }
}
