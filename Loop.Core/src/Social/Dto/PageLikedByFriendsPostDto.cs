/*
 * Feed item of type 4 that wraps a page post and lists friends who liked the page, with a count of
 * further likers.
 */
using Loop.Core.Users;
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class PageLikedByFriendsPostDto : IFeedPost
    {
        public const int FeedPostType = 4;

        public UserPagePostDto Post { get; set; }

        public List<UserProfileSummary> PageLikedBy { get; set; }

        public int OthersWhoLikedPage { get; set; }

        public int PostId { get; set; }

        public int PostType => FeedPostType;

        public bool IsOnLikedPage { get; set; }

        /// <summary>
        /// Matches its own ID with type 4, or the wrapped post's ID and type; for example with
        /// PostId 10 and Post.PostId 55, both (10, 4) and (55, 2) match. Post must be set whenever
        /// the first test fails.
        /// </summary>
        public bool RelatesTo(int postId, int postType) => postId == PostId && postType == FeedPostType ||
                                                           postId == Post.PostId && postType == Post.PostType;

        public bool IsPublic { get; set; } = true;
    }
}
