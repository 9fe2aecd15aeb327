using Loop.Core.Social.Feeds.ProfileTimeline;

namespace Loop.Core.Social.AdminPanel.Profiles
{
    /// <summary>
    /// Profile timelines through the admin endpoints.
    /// </summary>
    public interface IAdminProfileTimelineService : IProfileTimelineService
    {
    }
}
