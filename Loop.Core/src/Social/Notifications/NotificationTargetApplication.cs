/*
 * Enumerates target applications. Its single member is explicitly numbered 1, so the default value
 * 0 matches no member.
 */
namespace Loop.Core.Social.Notifications
{
    public enum NotificationTargetApplication
    {
        loop =1
    }
}
