/*
 * Comment on a page post, adding the post ID, an ownership flag and a profile, with its abuse
 * report category defaulting to the page-comment value.
 */
using Loop.Core.Users;

namespace Loop.Core.Social.Dto
{
    public class UserPagePostCommentDto : PostCommentDto
    {
        public int PostId { get; set; }
        public bool IsMyComment { get; set; }
        public UserProfileSummary Profile { get; set; }

        public override AbuseReportType AbuseReportType { get; set; } = AbuseReportType.PagePostComment;
    }
}
