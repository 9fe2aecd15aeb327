/*
 * Declares paired start and stop registrations for two observer kinds: new-message observers bound
 * to one thread id, and inbox-change observers. Each start takes a forceRefresh flag that defaults
 * to false. Only the new-message start is asynchronous.
 */
using System.Threading.Tasks;

namespace Loop.Core.Social.Messages.Notifications
{
    public interface IMessagingNotificationCenter
    {
        Task StartObservingNewMessages(int messageThreadId, INewMessageObserver newMessageObserver, bool forceRefresh = false);
        void StopObservingNewMessages(INewMessageObserver newMessageObserver);

        void StartObservingMessageInboxHasChanged(IMessageInboxHasChangedObserver messageInboxHasChangedObserver, bool forceRefresh = false);
        void StopObservingMessageInboxHasChanged(IMessageInboxHasChangedObserver messageInboxHasChangedObserver);
    }
}
