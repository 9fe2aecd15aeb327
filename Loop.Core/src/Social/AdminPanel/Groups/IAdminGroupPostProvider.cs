using Loop.Core.Social.Posts.Groups;

namespace Loop.Core.Social.AdminPanel.Groups
{
    /// <summary>
    /// One group post and its comments, read through the admin endpoints.
    /// </summary>
    public interface IAdminGroupPostProvider : IGroupPostProvider
    {
    }
}
