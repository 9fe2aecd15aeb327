using System;
using System.Collections.Generic;
using System.Web;
using Loop.Core.Users;

namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Post on a user page; its feed type is 2.
    /// </summary>
    public class UserPagePostDto : IFeedPost
    {
        public const int FeedPostType = 2;

        public string Body { get; set; }
        public bool MoreBodyText { get; set; }
        public DateTime Created { get; set; }
        public int PostId { get; set; }
        /// <summary>
        /// Fixed at 2 so it always matches the check in RelatesTo.
        /// </summary>
        public int PostType => FeedPostType;

        /// <summary>
        /// The number of likes the post has received
        /// </summary>
        public int LikeCount { get; set; }

        /// <summary>
        /// The number of comments the post has recieved
        /// </summary>
        public int CommentCount { get; set; }

        /// <summary>
        /// The the viewer has liked this post
        /// </summary>
        public bool IsLikedByViewer { get; set; }

        /// <summary>
        /// The list of attachments that have been sent with the post
        /// </summary>
        public IList<PostAttachment> Attachments { get; set; }

        /// <summary>
        /// The viewer made this post
        /// </summary>
        public bool IsAuthor { get; set; }

        /// <summary>
        /// The timeline that this post belongs to
        /// </summary>
        public UserPageDetailsDto UserPage { get; set; }

        /// <summary>
        /// Whether PreviewUrl is shown as a link preview.
        /// </summary>
        public bool DisplayPreview { get; set; }

        public string PreviewUrl { get; set; }

        /// <summary>
        /// Set when the post was removed, together with RemovedDateTime.
        /// </summary>
        public UserProfileSummary RemovedBy { get; set; }

        public DateTime? RemovedDateTime { get; set; } = null;

        public bool IsCustomerPage { get; set; }

        public bool CommentsDisabled { get; set; }

        public bool IsPageAdmin { get; set; }

        /// <summary>
        /// Matches only when both the id and feed type 2 agree.
        /// </summary>
        public bool RelatesTo(int postId, int postType) => postId == PostId && postType == FeedPostType;

        public bool IsPublic { get; set; } = true;
    }
}
