using Loop.Core.Social.Posts.Groups;

namespace Loop.Core.Social.AdminPanel.Groups
{
    /// <summary>
    /// Group post queries and commands through the admin endpoints.
    /// </summary>
    public interface IAdminGroupPostsService : IGroupPostsService
    {
    }
}
