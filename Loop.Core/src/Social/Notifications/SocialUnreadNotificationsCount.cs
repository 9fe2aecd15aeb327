namespace Loop.Core.Social.Notifications
{
    /// <summary>
    /// The social counts that badge the menu: connection requests waiting for an answer, unread
    /// message threads and group invitations.
    /// </summary>
    public class SocialUnreadNotificationsCount
    {
        public int PendingRequests { get; set; }

        public int UnreadMessages { get; set; }

        public int GroupInvites { get; set; }
    }
}
