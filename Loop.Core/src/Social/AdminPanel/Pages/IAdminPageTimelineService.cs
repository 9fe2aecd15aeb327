using Loop.Core.Social.Pages.PageTimeline;

namespace Loop.Core.Social.AdminPanel.Pages
{
    /// <summary>
    /// Page timelines through the admin endpoints.
    /// </summary>
    public interface IAdminPageTimelineService : IPageTimelineService
    {
    }
}
