using Loop.Core.Social.Posts.Pages;

namespace Loop.Core.Social.AdminPanel.Pages
{
    /// <summary>
    /// Page post queries and commands through the admin endpoints; it stands in for
    /// IPagePostsService in the admin page post provider.
    /// </summary>
    public interface IAdminPagePostsService : IPagePostsService
    {
    }
}
