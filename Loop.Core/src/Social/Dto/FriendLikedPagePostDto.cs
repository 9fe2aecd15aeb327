using System.Linq;
using Loop.Core.Users;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Feed item showing that a friend liked a page post.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class FriendLikedPagePostDto: IFeedPost
    {
        public UserPagePostDto Post { get; set; }
        public UserProfileSummary LikedBy { get; set; }

        public int PostId { get; set; }

        /// <summary>
        /// Const representing the post type returned from the Micro Service
        /// </summary>
        public const int FeedPostType = 6;

        /// <summary>
        /// FeedPostType, just calls our const
        /// </summary>
        
        public int PostType => FeedPostType;
        /// <summary>
        /// Determines if the post is on a Page the current user has liked. Hides access to Page media.
        /// </summary>
        public bool IsOnLikedPage { get; set; }

        /// <summary>
        /// Matches this item or the wrapped post; a null Post throws.
        /// </summary>
        public bool RelatesTo(int postId, int postType)
        {
            return (postId == this.PostId && postType == FeedPostType) ||
                   (postId == this.Post.PostId && postType == this.Post.PostType);
        }

        /// <summary>
        /// All friend like/comments are public
        /// </summary>
        public bool IsPublic { get; set; } = true;
    }
}
