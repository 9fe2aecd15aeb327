/*
 * A message thread with its loaded messages, the requester's ID, a group-thread flag, a lock flag
 * with its message, the connection status and the source type. Paging is signalled by
 * ThreadHasEvenOlderMessages.
 */
using System.Collections.Generic;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class InstantMessageThreadSummary
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public int RequestedBy { get; set; }
        public bool IsGroupThread { get; set; }
        public List<InstantMessage> Messages { get; set; }

        // If in pagination mode and more messages can be obtained
        public bool ThreadHasEvenOlderMessages { get; set; }
        public bool IsLocked { get; set; }
        public string LockedMessage { get; set; }
        public ConnectionStatus ConnectionStatus { get; set; }
        public ThreadSourceType SourceType { get; set; }
    }
}
