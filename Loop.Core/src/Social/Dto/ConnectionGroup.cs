/*
 * An observable list of connections, labelled with a name and a status. The constructor copies the
 * given items, so later changes to that list do not show up here, and passing a null list throws.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class ConnectionGroup : ObservableCollection<ApiConnection>
    {
        public ConnectionGroup(string name, ConnectionStatus connectionStatus, IList<ApiConnection> connections)
            : base(connections)
        {
            Name = name;
            Status = connectionStatus;
        }

        public ConnectionStatus Status { get; set; }
        public string Name { get; set; }
    }
}
