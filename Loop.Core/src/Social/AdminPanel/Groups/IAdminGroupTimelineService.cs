using Loop.Core.Social.Groups;

namespace Loop.Core.Social.AdminPanel.Groups
{
    /// <summary>
    /// Group timelines through the admin endpoints.
    /// </summary>
    public interface IAdminGroupTimelineService : IGroupTimelineService
    {
    }
}
