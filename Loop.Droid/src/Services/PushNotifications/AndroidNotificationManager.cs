/*
 * Shows incoming push notifications as Android system notifications through a single shared
 * instance. The first SendNotification call obtains the NotificationManager and, on Android 8 (O)
 * and later, creates the high-importance channel. Each notification opens SplashActivity with the
 * notification's id, title, body and metadata as intent extras. A time-derived number serves as
 * both the PendingIntent request code and the notification id.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using Loop.App.Models.Notifications;
using NotificationImportance = Android.App.NotificationImportance;

namespace Loop.Droid.Services.PushNotifications
{
    public class AndroidNotificationManager
    {
        private const string NotificationChannelId = "solvezo.channel";
        /// <summary>
        /// Set by CreateNotificationChannel; until that first call, _notificationManager stays
        /// null.
        /// </summary>
        private bool _channelInitialized;
        private NotificationManager _notificationManager;

        static AndroidNotificationManager() { Instance = new AndroidNotificationManager(); }
        private AndroidNotificationManager() { }

        public static AndroidNotificationManager Instance { get; }

        public void SendNotification(IPushNotification pushNotification)
        {
            if (!_channelInitialized)
                CreateNotificationChannel();
            
            var intent = new Intent(Application.Context, typeof(SplashActivity));
            intent.PutExtra("nid", pushNotification.Id);
            intent.PutExtra("title", pushNotification.Title);
            intent.PutExtra("body", pushNotification.Body);
            intent.PutExtra("metadata", pushNotification.Metadata);

            // The same number keys the PendingIntent and the notification, so two sends within one
            // second reuse it and the later one replaces the earlier notification and, through
            // UpdateCurrent, its extras.
            var requestCode = CreateId();
            // Android 12 and later require a PendingIntent to state its mutability; this one is
            // immutable.
            var pendingIntent = PendingIntent.GetActivity(Application.Context, requestCode, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
            
            var notificationBuilder = new NotificationCompat.Builder(Application.Context, NotificationChannelId)
                .SetContentIntent(pendingIntent)
                .SetContentTitle(pushNotification.Title)
                .SetContentText(pushNotification.Body)
                .SetLargeIcon(PushNotificationExtensions.GetPushNotificationLargeIcon())
                .SetSmallIcon(Resource.Drawable.ic_notification)
                .SetAutoCancel(true)
                .SetSmallIcon(Resource.Drawable.ic_notification)
                .SetDefaults((int) (NotificationDefaults.Sound | NotificationDefaults.Vibrate));

            var notification = notificationBuilder.Build();
            _notificationManager?.Notify(requestCode, notification);
        }

        private void CreateNotificationChannel()
        {
            _notificationManager = (NotificationManager) Application.Context.GetSystemService(Context.NotificationService);

            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var channel = new NotificationChannel(NotificationChannelId, "In the Loop", NotificationImportance.High){Description = "A channel for Loop push notifications"};
                _notificationManager?.CreateNotificationChannel(channel);    
            }

            _channelInitialized = true;
        }

        /// <summary>
        /// Month, day, hour, minute and second as digits; e.g. 31 December 23:59:59 gives
        /// 1231235959, which still fits in an int. The same id repeats each year.
        /// </summary>
        private static int CreateId() => int.Parse(DateTime.Now.ToString("MMddHHmmss"));
    }
}
