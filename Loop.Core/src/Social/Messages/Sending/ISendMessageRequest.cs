/*
 * Declares the caller's callbacks for a send: a thread-changed notice that may carry the sent
 * message, and a warning with a title and a body.
 */
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Messages.Sending
{
    public interface ISendMessageRequest
    {
        void MessageThreadHasChanged(InstantMessage sentMessage = null);
        void ShowWarning(string warningTitle, string warningBody);
    }
}
