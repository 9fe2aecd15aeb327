/*
 * Declares updates to the unread notification count: a ValueTask variant prefixed Safe, a Task
 * variant, and a synchronous signal that a push notification was received.
 */
using System.Threading.Tasks;

namespace Loop.App.Services.Notifications
{
    public interface IUnreadNotificationCountUpdater
    {
        ValueTask SafeUpdateNotificationsUnreadCount();

        Task UpdateNotificationsUnreadCount();

        void ReceivedPushNotification();
    }
}
