/*
 * Describes a connection as a global search item. It carries the connection's status, message,
 * send time, mutual connection count, the connected profile's ID, a title and a public flag.
 */
using System;
using Loop.Core.Common.Search;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Users;

namespace Loop.Core.Social.Dto.Interfaces
{
    public interface IApiConnection : IGlobalSearchItem
    {
        string Message { get; set; }
        ConnectionStatus Status { get; set; }
        DateTime SentOnUtc { get; set; }
        int MutualConnections { get; set; }
        int ConnectedProfileID { get; set; }
        string Title { get; set; }
        bool IsPublic { get; set; }
    }
}
