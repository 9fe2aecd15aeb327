/*
 * Profile post comment whose abuse report category defaults to the profile-comment value.
 */
using Loop.Core.Users;

namespace Loop.Core.Social.Dto
{
    public class ProfilePostCommentDto : PostCommentDto
    {
        public override AbuseReportType AbuseReportType { get; set; } = AbuseReportType.ProfilePostComment;
    }
}
