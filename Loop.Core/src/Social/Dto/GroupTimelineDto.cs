/*
 * A group's summary, the current member's profile summary and a page of the group's posts.
 */
using Loop.Core.Users;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class GroupTimelineDto
    {
        public GroupSummary GroupSummary { get; set; }
        public UserProfileSummary CurrentMember { get; set; }
        public GroupPostsCollectionDto GroupPostsCollectionDto { get; set; }
    }
}
