/*
 * Enumerates post menu choices: remove or report the post, ignore the page, or copy the post.
 * Values count from zero in declaration order.
 */
namespace Loop.App.ViewModels.Newsfeed.Popups
{
    public enum PostOptions
    {
        RemovePost,
        ReportPost,
        IgnorePage,
        CopyPost
    }
}
