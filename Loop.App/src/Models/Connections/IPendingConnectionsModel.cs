/*
 * Binds a pending-requests screen to the logic behind it. The screen passes its flat or grouped
 * list and its visual state to the matching Initialize, then calls accept or reject per request,
 * and each call answers with a command result over the connection.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Framework.Core.Common;

namespace Loop.App.Models.Connections
{
    /// <summary>
    /// Accepts and rejects connection requests for a screen that lists them, flat or grouped.
    /// </summary>
    public interface IPendingConnectionsModel
    {
        ObservableRangeCollection<ApiConnection> Connections { get; }

        ObservableRangeCollection<ConnectionGroup> GroupedConnections { get; }

        void Initialize(ObservableRangeCollection<ApiConnection> connections, IVisualState visualState);

        void Initialize(ObservableRangeCollection<ConnectionGroup> groupedConnections, IVisualState visualState);

        /// <summary>
        /// The token may be left out.
        /// </summary>
        Task<CommandResult<ApiConnection>> AcceptConnectionRequestAsync(ApiConnection connection, CancellationToken? cancellationToken = null);

        Task<CommandResult<ApiConnection>> RejectConnectionRequestAsync(ApiConnection connection, CancellationToken? cancellationToken = null);
    }
}
