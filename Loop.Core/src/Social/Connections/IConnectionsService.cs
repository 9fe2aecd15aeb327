/*
 * Declares the asynchronous connection operations: adding, accepting, rejecting and removing
 * connections, changing a connection's status, and paged or prefix-filtered reads. Commands return
 * CommandResult and reads return QueryResult. Most methods take an optional nullable cancellation
 * token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;


namespace Loop.Core.Social.Connections
{
    public interface IConnectionsService
    {
        Task<CommandResult<ApiConnectionResponse>> AddNewConnection(int profileId, CancellationToken? cancellationToken = null);

        /// <summary>
        /// AcceptConnection and RejectConnection take no cancellation token, unlike the other
        /// methods here, so callers can't cancel these two calls.
        /// </summary>
        Task<CommandResult> AcceptConnection(int profileId);

        Task<CommandResult> RejectConnection(int profileId);

        /// <summary>
        /// status picks which list is read. Paging is by pageNumber and defaults to page 0 with
        /// take 20, and startsWith defaults to an empty string.
        /// </summary>
        Task<QueryResult<List<ApiConnection>>> GetConnectionsAsync(
            ConnectionStatus status, int pageNumber = 0, int take = 20, string startsWith = "", CancellationToken? cancellationToken = null);

        Task<QueryResult<List<ApiConnection>>> GetBlockedConnectionsAsync(
            int pageNumber = 0, int take = 20, string startsWith = "", CancellationToken? cancellationToken = null);
            
        Task<CommandResult> RemoveConnectionAsync(int profileId, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Keyed by a connection id, not a profile id like the add, accept, reject and remove
        /// calls; the result carries an ApiConnection.
        /// </summary>
        Task<CommandResult<ApiConnection>> UpdateConnectionStatusAsync(int connectionId, ConnectionStatus newStatus,
            CancellationToken? cancellationToken = null);

        Task<QueryResult<List<ApiConnection>>> SearchConnectionsAsync(string startsWith, int pageNumber = 0,
            int take = 20, CancellationToken? cancellationToken = null);

        /// <summary>
        /// These three methods page by skip, an item count, rather than by pageNumber: the second
        /// page of 20 is skip 20, not 1.
        /// </summary>
        Task<QueryResult<List<ApiConnection>>> GetProfileConnectionsAsync(int profileId, int skip = 0, int take = 20, string startsWith = "",
            CancellationToken? cancellationToken = null);

        Task<QueryResult<List<ApiConnection>>> GetCurrentProfileConnectionsAsync(int skip = 0, int take = 20, string startsWith = "", 
            CancellationToken? cancellationToken = null);

        Task<QueryResult<List<ApiConnection>>> GetAllProfileConnectionsAsync(int skip = 0, int take = 20, string startsWith = "", 
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Takes no paging or filter. ConnectionGroup is also the type
        /// IConnectionsFactory.GetGroupedConnections builds from invite and connected lists.
        /// </summary>
        Task<QueryResult<IList<ConnectionGroup>>> GetGroupedConnectionsAsync(CancellationToken? cancellationToken = null);

        Task<QueryResult<ApiConnection>> GetLatestConnectionInviteAsync(CancellationToken? cancellationToken = null);
    }
}
