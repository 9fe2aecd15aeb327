using System;
using System.Collections.Generic;
using Loop.Core.Users;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Post in a group, of feed type 3.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class GroupPostDto : IFeedPost
    {
        public int PostId { get; set; }
        /// <summary>
        /// Const representing the post type returned from the Micro Service
        /// </summary>
        public const int FeedPostType = 3;
        /// <summary>
        /// FeedPostType, just calls our const
        /// </summary>
        public int PostType => FeedPostType;

        public UserProfileSummary RemovedBy { get; set; }
        public DateTime? RemovedDateTime { get; set; }

        /// <summary>
        /// In case of page post, this property is NULL;
        /// </summary>
        public UserProfileSummary Author { get; set; }

        public string Body { get; set; }
        public bool MoreBodyText { get; set; }

        public DateTime Created { get; set; }
        public int LikeCount { get; set; }
        public int CommentCount { get; set; }

        public bool IsLikedByViewer { get; set; }

        public IList<PostAttachment> Attachments { get; set; }

        public bool IsAuthor { get; set; }

        public bool DisplayPreview { get; set; }
        public string PreviewUrl { get; set; }

        public bool CommentsDisabled { get; set; }

        /// <summary>
        /// Matches only this post; it wraps no inner post.
        /// </summary>
        public bool RelatesTo(int postId, int postType)
        {
            return (postId == PostId && postType == FeedPostType);
        }

        public bool IsPublic { get; set; } = true;
    }
}
