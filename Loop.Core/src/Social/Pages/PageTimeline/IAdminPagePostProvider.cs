namespace Loop.Core.Social.Pages.PageTimeline
{
    /// <summary>
    /// One page post and its comments, read through the admin endpoints.
    /// </summary>
    public interface IAdminPagePostProvider : IPagePostProvider
    {
    }
}
