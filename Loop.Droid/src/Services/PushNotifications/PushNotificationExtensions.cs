/*
 * Helpers for Android push notifications. One draws the application's icon into a bitmap for use
 * as a large notification icon. The other builds a notification model from an intent's string
 * extras.
 */
using Android.Content;
using Android.Graphics;
using Loop.App.Models.Notifications;
using System;

namespace Loop.Droid.Services.PushNotifications
{
    public static class PushNotificationExtensions
    {
        public static Bitmap GetPushNotificationLargeIcon()
        {
            Bitmap bitmap = null;

            try
            {
                var applicationInfo = Android.App.Application.Context.ApplicationInfo;
                var icon = Android.App.Application.Context.PackageManager.GetApplicationIcon(applicationInfo);
                // The bitmap takes the icon's intrinsic size, and any exception while creating or
                // drawing it makes the method return null.
                var bitmapIcon = Bitmap.CreateBitmap(icon.IntrinsicWidth, icon.IntrinsicHeight, Bitmap.Config.Argb8888);
                if (bitmapIcon != null)
                {
                    var c = new Canvas(bitmapIcon);
                    icon.SetBounds(0, 0, c.Width, c.Height);
                    icon.Draw(c);
                    bitmap = bitmapIcon;
                }
            }
            catch (Exception)
            {
                bitmap = null;
            }

            return bitmap;
        }

        public static IPushNotification ExtractPushNotification(Intent intent)
        {
            if (intent?.Extras != null)
            {
                string notificationId = intent.GetStringExtra("nid");
                string title = intent.GetStringExtra("title");
                string body = intent.GetStringExtra("body");
                string metadata = intent.GetStringExtra("metadata");

                // Null is returned only when none of the four extras is present; otherwise the
                // model is created even if some of the values are null.
                if (notificationId == null && title == null && body == null && metadata == null)
                    return null;

                return PushNotification.Create(notificationId, title, body, metadata);
            }

            return null;
        }
    }
}
