/*
 * Turns a stored notification, a list of them, or a received push notification into the list's
 * notification model.
 */
using System.Collections.Generic;
using Loop.Core.Social.Notifications;

namespace Loop.App.Models.Notifications
{
    public interface INotificationModelMapper
    {
        NotificationModel Map(Notification element);

        NotificationModel Map(IPushNotification pushNotification);

        IEnumerable<NotificationModel> Map(IEnumerable<Notification> elements);
    }
}
