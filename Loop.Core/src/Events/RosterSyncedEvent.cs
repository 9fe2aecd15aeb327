/*
 * Pub/sub event with a bool payload and a settable Background flag.
 */
using Loop.Framework.Core.Events;

namespace Loop.Core.Events
{
    public class RosterSyncedEvent : PubSubEvent<bool>
    {
        public bool Background { get; set; }
    }
}
