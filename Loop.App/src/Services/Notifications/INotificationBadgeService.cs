/*
 * Declares badge counters for notifications and for messages. The Set methods take an absolute
 * count, and the Update methods take a change to apply.
 */
namespace Loop.App.Services.Notifications
{
    public interface INotificationBadgeService
    {
        void SetNotificationsCount(int count);

        void UpdateNotificationsCount(int countChange);

        void SetMessagesCount(int count);

        void UpdateMessagesCount(int countChange);
    }
}
