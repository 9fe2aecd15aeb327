/*
 * Feed item of type 1 for a post on a user's profile timeline, carrying author, timeline owner,
 * removal details, counts, attachments and link preview settings.
 */
using Loop.Core.Users;
using System;
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class ProfilePostDto : IFeedPost
    {
        public const int FeedPostType = 1;

        public UserProfileSummary RemovedBy { get; set; }
        public DateTime? RemovedDateTime { get; set; }
        public UserProfileSummary Author { get; set; }
        public UserProfileSummary TimelineOwner { get; set; }
        public string Body { get; set; }
        public bool MoreBodyText { get; set; }
        public DateTime Created { get; set; }
        public int PostId { get; set; }
        /// <summary>
        /// Settable and independent of FeedPostType; RelatesTo never reads it and compares against
        /// the constant 1 instead.
        /// </summary>
        public int PostType { get; set; }
        public int LikeCount { get; set; }
        public int CommentCount { get; set; }
        public bool IsLikedByViewer { get; set; }
        public IList<PostAttachment> Attachments { get; set; }
        public bool IsAuthor { get; set; }
        public bool IsTimelineOwner { get; set; }
        public bool DisplayPreview { get; set; }
        public string PreviewUrl { get; set; }

        /// <summary>
        /// True only for this post's ID with type 1; for example PostId 7 matches (7, 1) but not
        /// (7, 2), whatever PostType holds.
        /// </summary>
        public bool RelatesTo(int postId, int postType) => postId == PostId && postType == FeedPostType;

        public bool IsPublic { get; set; } = true;
    }
}
