/*
 * Declares a single call that passes a count to the app icon badge.
 */
namespace Loop.App.Services.Notifications
{
    public interface INotificationPlatformBadgeService
    {
        void UpdateAppBadge(int count);
    }
}
