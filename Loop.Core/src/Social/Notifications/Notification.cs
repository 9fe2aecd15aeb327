using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Notifications
{
    /// <summary>
    /// A notification of the signed-in user, as the notification service hands it to the app.
    /// </summary>
    public class Notification : NotificationDto
    {
    }
}
