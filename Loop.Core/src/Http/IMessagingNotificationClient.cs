/*
 * Subscribes a user to messaging events through three string callbacks: added messages, inbox
 * changes and messages read. It can optionally target a thread, and it unsubscribes by user id.
 */
using System.Threading.Tasks;

namespace Loop.Core.Http
{
    public interface IMessagingNotificationClient 
    {
        Task<string> JoinMessagingNotifications(int userId, System.Action<string> onMessageHasBeenAdded, 
            System.Action<string> onMessageInboxHasChanged, System.Action<string> onMessagesHaveBeenRead,
            bool forceRefresh, int? messageThreadId = null);

        Task LeaveMessagingNotifications(int userId);
    }
}
