/*
 * Names the four timeline kinds; with no explicit values Main is 0, so default(TimelineType) is
 * Main.
 */
namespace Loop.Core.Social.Timeline.Models
{
    public enum TimelineType
    {
        Main,
        UserProfile,
        Page,
        Group
    }
}
