/*
 * A post comment whose AbuseReportType starts as GroupPostComment; the value remains settable.
 */
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class GroupPostCommentDto: PostCommentDto
    {
        public override AbuseReportType AbuseReportType { get; set; } = AbuseReportType.GroupPostComment;
    }
}
