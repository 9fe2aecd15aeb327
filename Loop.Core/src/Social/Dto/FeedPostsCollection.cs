/*
 * One page of feed posts of any IFeedPost kind, with a flag for whether more posts exist.
 */
using Loop.Core.Utility;
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class FeedPostsCollection
    {
        public bool HasMoreResults { get; set; }
        public List<IFeedPost> Posts { get; set; }
    }
}
