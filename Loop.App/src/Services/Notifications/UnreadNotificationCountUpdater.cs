/*
 * Fetches the two unread counts one after the other and passes each successful one to the badge
 * service, which stores and broadcasts it. Push notifications go through the debounce dispatcher,
 * so only the last one in a burst causes a fetch. That fetch takes the guarded path, which skips
 * signed-out users and catches errors.
 */
using System;
using System.Threading.Tasks;
using Loop.Core.Social.Notifications;
using Loop.Core.Users;
using Loop.Framework.Core.Extensions;

namespace Loop.App.Services.Notifications
{
    /// <summary>
    /// Asks the server how many notifications and messages are unread and shows the counts on the
    /// badges. A burst of push notifications asks once.
    /// </summary>
    public class UnreadNotificationCountUpdater : IUnreadNotificationCountUpdater
    {
        private readonly INotificationService _notificationService;
        private readonly INotificationBadgeService _notificationBadgeService;
        private readonly INotificationReceivedDebounceDispatcher _debounceDispatcher;
        private readonly IUserContext _userContext;

        public UnreadNotificationCountUpdater(INotificationService notificationService,
            INotificationBadgeService notificationBadgeService,
            INotificationReceivedDebounceDispatcher debounceDispatcher,
            IUserContext userContext)
        {
            _notificationService = notificationService;
            _notificationBadgeService = notificationBadgeService;
            _debounceDispatcher = debounceDispatcher;
            _userContext = userContext;
        }

        /// <summary>
        /// Updates the counts of a signed-in user; a failure leaves the badges as they are.
        /// </summary>
        public async ValueTask SafeUpdateNotificationsUnreadCount()
        {
            if (!_userContext.LoggedIn)
            {
                return;
            }

            try
            {
                await UpdateNotificationsUnreadCount();
            }
            catch (Exception ex)
            {
                // The exception is only written to the console. The badges keep their last values.
                Console.WriteLine($"Could not update the unread counts: {ex.Message}");
            }
        }

        /// <summary>
        /// Each count is applied on its own: if the notifications request fails, the messages count
        /// is still requested and applied. An exception from either call is not caught here.
        /// </summary>
        public async Task UpdateNotificationsUnreadCount()
        {
            var notifications = await _notificationService.GetAllUnreadNotificationsCount();
            if (notifications.IsSuccess)
            {
                _notificationBadgeService.SetNotificationsCount(notifications.Data);
            }

            var messages = await _notificationService.GetUnreadMessagesCount();
            if (messages.IsSuccess)
            {
                _notificationBadgeService.SetMessagesCount(messages.Data);
            }
        }

        public void ReceivedPushNotification()
        {
            // Not awaited, so the caller returns at once. The ValueTask becomes a Task because the
            // dispatcher takes a Func<Task>.
            _debounceDispatcher.NotificationReceivedAsync(() => SafeUpdateNotificationsUnreadCount().AsTask()).SafeFireAndForget();
        }
    }
}
