/*
 * A profile timeline view: one batch of profile posts plus the profile's header summary.
 */
using Loop.Core.Users;

namespace Loop.Core.Social.Dto
{
    public class ProfileFeedTimelineDto
    {
        public ProfilePostsCollection PostsCollection { get; set; }
        public UserProfilePageSummary ProfilePageSummary { get; set; }
    }
}
