namespace Loop.Core.Http.Clients.Notifications
{
    /// <summary>
    /// Registers a device for push notifications of one target application.
    /// </summary>
    public class DeviceRegisterDto
    {
        public string DeviceId { get; set; }

        public string DeviceType { get; set; }

        public string TargetApplication { get; set; }
    }

    public class MarkNotificationAsReadCommand
    {
        public string NotificationId { get; set; }
    }

    /// <summary>
    /// Carries nothing; the server marks the signed-in user's notifications.
    /// </summary>
    public class MarkAllNotificationsAsReadCommand
    {
    }
}
