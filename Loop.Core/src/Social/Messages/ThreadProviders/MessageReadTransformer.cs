/*
 * Marks instant messages as read from a set of ids and extends the read state forward to the end
 * of the list. It also remembers every id passed in, so that TransformToBeReadIfNeeded can mark
 * messages that are loaded later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Messages.ThreadProviders
{
    public class MessageReadTransformer : IMessageReadTransformer
    {
        private readonly HashSet<int> _readMessageIds = new HashSet<int>();

        public void TransformToBeRead(List<InstantMessage> messages, IEnumerable<int> newlyReadMessageIds)
        {
            var readMessageIds = new HashSet<int>(newlyReadMessageIds);
            var currentlyReadMessages = messages.Where(message => readMessageIds.Contains(message.Id));
            var i = 0;

            foreach (var instantMessage in currentlyReadMessages)
            {
                instantMessage.HasBeenRead = true;
            }

            // Every message from the last read one to the end of the list is then marked read. For
            // example, with four messages where only the second is newly read, indexes 1 to 3
            // become read. When no message is read, the index is -1 and this step is skipped.
            var firstReadMessageListIndex = messages.FindLastIndex(m => m.HasBeenRead == true);

            if (firstReadMessageListIndex >= 0)
            {
                for (i = firstReadMessageListIndex; i < messages.Count; i++)
                {
                    messages[i].HasBeenRead = true;
                }
            }

            // Only the ids passed in are remembered, not the messages marked by the forward fill.
            _readMessageIds.UnionWith(readMessageIds);
        }

        public void TransformToBeReadIfNeeded(InstantMessage instantMessage)
        {
            if (_readMessageIds.Contains(instantMessage.Id))
            {
                instantMessage.HasBeenRead = true;
            }
        }
    }
}
