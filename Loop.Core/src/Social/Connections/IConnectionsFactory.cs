/*
 * Declares a factory that merges two connection lists, invites and connected people, into a list
 * of connection groups.
 */
using System.Collections.Generic;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Connections
{
    public interface IConnectionsFactory
    {
        IList<ConnectionGroup> GetGroupedConnections(IList<ApiConnection> connectionInvites,
            IList<ApiConnection> connectedPeople);
    }
}
