/*
 * Sets the launcher icon's badge number to the given count through ShortcutBadger, using the
 * application context.
 */
using Android.App;
using Loop.App.Services.Notifications;
using ME.Leolin.Shortcutbadger;

namespace Loop.Droid.Services.PushNotifications
{
    public class NotificationPlatformBadgeService : INotificationPlatformBadgeService
    {
        public void UpdateAppBadge(int count)
        {
            var applicationContext = Application.Context;

            ShortcutBadger.ApplyCount(applicationContext, count);
        }
    }
}
