namespace Loop.App.Models.Notifications
{
    /// <summary>
    /// A push notification as the device received it: its id, text and the metadata naming what
    /// it is about.
    /// </summary>
    public interface IPushNotification
    {
        string Id { get; }

        string Title { get; set; }

        string Body { get; set; }

        string Metadata { get; }
    }
}
