/*
 * Declares a parameterless callback that is signalled when the message inbox changes.
 */
namespace Loop.Core.Social.Messages.Notifications
{
    public interface IMessageInboxHasChangedObserver
    {
        void MessageInboxHasChanged();
    }
}
