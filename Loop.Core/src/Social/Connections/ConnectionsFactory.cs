/*
 * Builds the two connection groups shown to a user, pending invites and approved connections, each
 * with a heading translated through the injected localization service.
 */
using System.Collections.Generic;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;

namespace Loop.Core.Social.Connections
{
    public class ConnectionsFactory : IConnectionsFactory
    {
        private readonly ILocalizationService _localizationService;

        public ConnectionsFactory( ILocalizationService localizationService )
        {
            _localizationService = localizationService;
        }

        /// <summary>
        /// Always returns exactly two groups, invites first and connected people second; a null
        /// input list becomes an empty one, so neither group holds a null collection.
        /// </summary>
        public IList<ConnectionGroup> GetGroupedConnections( IList<ApiConnection> connectionInvites, IList<ApiConnection> connectedPeople ) =>
            new List<ConnectionGroup>
            {
                new ConnectionGroup( _localizationService.Translate( "Invites" ), ConnectionStatus.Pending, connectionInvites ?? new List<ApiConnection> ()),
                new ConnectionGroup( _localizationService.Translate( "ConnectedPeople" ), ConnectionStatus.Approved, connectedPeople ?? new List<ApiConnection>() )
            };
    }
}
