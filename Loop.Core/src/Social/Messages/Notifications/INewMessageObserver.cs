/*
 * Declares two callbacks: one for a single newly added message, and one for a list of message ids
 * that have been read.
 */
using System.Collections.Generic;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Messages.Notifications
{
    public interface INewMessageObserver
    {
        void NewMessageHasBeenAdded(InstantMessage instantMessage);
        void MessagesHaveBeenRead(List<int> readMessageIds);
    }
}
