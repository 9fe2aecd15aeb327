/*
 * Receives Firebase Cloud Messaging callbacks: new registration tokens go to the registration
 * service, and each received message bumps the unread count and is shown as a local notification.
 * Services come from App.App.ServiceProvider, and any that cannot be resolved are skipped.
 */
using Android.App;
using Firebase.Messaging;
using Loop.App.Models.Notifications;
using Loop.App.Services.Notifications;
using Loop.Core.Social.Notifications;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Essentials;

namespace Loop.Droid.Services.PushNotifications
{
    [Service(Exported = false, DirectBootAware = true, Icon = "@drawable/ic_notification")]
    [IntentFilter(new[] {"com.google.firebase.MESSAGING_EVENT"})]
    public class CustomFirebaseMessagingService : FirebaseMessagingService
    {
        // Declared async void because the override must return void; the UpdateToken task is
        // awaited here, but Firebase never sees it.
        public override async void OnNewToken(string token)
        {
            var notificationDeviceRegistrationService = App.App.ServiceProvider?.GetService<INotificationDeviceRegistrationService>();

            if (notificationDeviceRegistrationService is not null)
                await notificationDeviceRegistrationService.UpdateToken(token);
        }

        public override void OnMessageReceived(RemoteMessage message)
        {
            base.OnMessageReceived(message);

            if (message == null)
                return;

            // The count is updated before the notification is built, so it changes even if
            // building or showing then fails.
            if (App.App.ServiceProvider?.GetService(typeof(IUnreadNotificationCountUpdater)) is IUnreadNotificationCountUpdater unreadCountUpdater)
                unreadCountUpdater.ReceivedPushNotification();
            
            var pushNotification = CustomNotificationBuilder.Build(message);
            
            AndroidNotificationManager.Instance.SendNotification(pushNotification);
        }
    }
}
