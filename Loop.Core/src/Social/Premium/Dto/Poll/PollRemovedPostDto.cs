/*
 * Feed post model for a removed poll. It records who removed the post and when, alongside the
 * usual post fields, and its post type is fixed at 9.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Premium.Dto.Poll
{
    public class PollRemovedPostDto : IFeedPollPost
    {
        /// <summary>
        /// PostType always returns this constant, and RelatesTo matches only this type.
        /// </summary>
        public const int FeedPostType = 9;
        public int PostId { get; set; }
        public string Body { get; set; }
        public bool MoreBodyText { get; set; }
        public DateTime Created { get; set; }
        public int PostType => FeedPostType;
        public int LikeCount { get; set; }
        public int CommentCount { get; set; }
        public bool IsLikedByViewer { get; set; }

        public IList<PostAttachment> Attachments { get; set; }

        public bool IsAuthor { get; set; }

        public UserProfileSummary RemovedBy { get; set; }

        /// <summary>
        /// Null when no removal time has been set.
        /// </summary>
        public DateTime? RemovedDateTime { get; set; }

        public bool IsTimelineOwner { get; set; }

        public UserProfileSummary Author { get; set; }

        public UserProfileSummary TimelineOwner { get; set; }

        /// <summary>
        /// Only public for now
        /// </summary>
        public bool IsPublic { get; set; } = true;

        /// <summary>
        /// True only when both id and type match: for PostId 5, RelatesTo(5, 9) is true but
        /// RelatesTo(5, 1) is false despite the same id.
        /// </summary>
        public bool RelatesTo(int postId, int postType)
        {
            return postId == PostId && postType == FeedPostType;
        }
    }
}
