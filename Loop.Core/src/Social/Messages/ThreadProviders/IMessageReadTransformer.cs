/*
 * Declares read-state changes on InstantMessage objects: one applies a set of newly read ids
 * across a list, the other applies to a single message when needed.
 */
using System.Collections.Generic;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Messages.ThreadProviders
{
    public interface IMessageReadTransformer
    {
        void TransformToBeRead(List<InstantMessage> messages, IEnumerable<int> newlyReadMessageIds);
        void TransformToBeReadIfNeeded(InstantMessage instantMessage);
    }
}
