/*
 * Binds a suggestions screen: it passes its list and visual state to Initialize, then sends a
 * request per person, answered with the API's connection response rather than the connection
 * itself.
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
    /// Sends connection requests to the people suggested to a screen.
    /// </summary>
    public interface ISuggestedConnectionsModel
    {
        ObservableRangeCollection<ApiConnection> Connections { get; }

        void Initialize(ObservableRangeCollection<ApiConnection> connections, IVisualState visualState);

        Task<CommandResult<ApiConnectionResponse>> SendConnectionRequestAsync(ApiConnection connection, CancellationToken? cancellationToken = null);
    }
}
