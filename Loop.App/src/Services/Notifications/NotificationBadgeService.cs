using Loop.App.Utilities;
using Xamarin.Forms;

namespace Loop.App.Services.Notifications
{
    /// <summary>
    /// Keeps the unread notification and message counts, shows the notification count on the
    /// app's icon and tells the tabs through MessagingCenter (NotificationsUpdateBadge and
    /// MessagesUpdateBadge) so they redraw their badges.
    /// </summary>
    public class NotificationBadgeService : INotificationBadgeService
    {
        private readonly INotificationPlatformBadgeService _platformBadgeService;
        private int _notificationsCount;
        private int _messagesCount;

        public NotificationBadgeService(INotificationPlatformBadgeService platformBadgeService)
        {
            _platformBadgeService = platformBadgeService;
        }

        public void SetNotificationsCount(int count)
        {
            _notificationsCount = count < 0 ? 0 : count;
            _platformBadgeService?.UpdateAppBadge(_notificationsCount);
            MessagingCenter.Send<INotificationBadgeService, int>(this, Constants.NotificationsUpdateBadge, _notificationsCount);
        }

        public void UpdateNotificationsCount(int countChange) => SetNotificationsCount(_notificationsCount + countChange);

        public void SetMessagesCount(int count)
        {
            _messagesCount = count < 0 ? 0 : count;
            MessagingCenter.Send<INotificationBadgeService, int>(this, Constants.MessagesUpdateBadge, _messagesCount);
        }

        public void UpdateMessagesCount(int countChange) => SetMessagesCount(_messagesCount + countChange);
    }
}
