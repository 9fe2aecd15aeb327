/*
 * A timeline's posts together with the profile summary of its owner.
 */
using Loop.Core.Users;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class FeedTimelineDto
    {
        public FeedPostsCollection PostsCollection { get; set; }
        public UserProfileSummary TimelineOwner { get; set; }
    }
}
