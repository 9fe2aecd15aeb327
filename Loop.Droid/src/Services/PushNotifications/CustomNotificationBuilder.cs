/*
 * Turns a Firebase message into an IPushNotification. It reads title, body, id and metadata from
 * the data payload, takes title and body from the notification part when the data lacks them, and
 * passes the values through NotificationMapper.
 */
using Firebase.Messaging;
using Loop.App.Models.Notifications;
using Loop.App.Services.Notifications;

namespace Loop.Droid.Services.PushNotifications
{
    public static class CustomNotificationBuilder
    {
        public static IPushNotification Build(RemoteMessage message)
        {
            var notification = message.GetNotification();

            string title = null;
            string body = null;
            string nid = null;
            string metadata = null;

            message.Data?.TryGetValue("title", out title);
            message.Data?.TryGetValue("body", out body);
            message.Data?.TryGetValue("nid", out nid);
            message.Data?.TryGetValue("metadata", out metadata);

            // The data's title and body win; the notification part fills in what the data lacks.
            title ??= notification?.Title;
            body ??= notification?.Body;

            var item = NotificationMapper.Instance.Map(nid, title, body, metadata);

            // Id, title and body come from the mapped item, but metadata is passed on exactly as
            // read from the data payload.
            return PushNotification.Create(item.Id.ToString(), item.Title, item.Body, metadata);
        }
    }
}
