/*
 * Enumerates the content kinds an abuse report can target, starting at User = 0.
 */
namespace Loop.Core.Social.Dto
{
    public enum AbuseReportType
    {
        User = 0,
        ProfilePost,
        ProfilePostComment,
        GroupPost,
        GroupPostComment,
        PagePost,
        PagePostComment,
    }
}
