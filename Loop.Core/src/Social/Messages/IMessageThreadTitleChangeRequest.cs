/*
 * Callback contract for a title change: it supplies ThreadId, then receives either the new title
 * or a warning message.
 */
namespace Loop.Core.Social.Messages
{
    public interface IMessageThreadTitleChangeRequest
    {
        void TitleHasBeenChanged(string newTitle);
        int ThreadId { get; }
        void TitleCouldNotBeChanged(string warningMessage);
    }
}
