/*
 * The data for one group post: the post itself, a page of its comments and the group's summary.
 */
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class GroupPostDetailsDto
    {
        public GroupPostCommentCollectionDto GroupPostCommentCollectionDto { get; set; }
        public GroupPostDto GroupPostDto { get; set; }
        public GroupSummary GroupSummaryDto { get; set; }
    }
}
