/*
 * Carries a poll as a feed post, with the same members as PollCompletedPostDto except that its
 * fixed post type is 7 instead of 8.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Premium.Dto.Poll
{
    public class PollPostDto: IFeedPollPost
    {
        public int PostId { get; set; }
        public string Body { get; set; }
        public bool MoreBodyText { get; set; }
        public DateTime Created { get; set; }
        /// <summary>
        /// PostType returns this constant, so every instance reports 7.
        /// </summary>
        public const int FeedPostType = 7;

        public int PostType
        {
            get { return FeedPostType; }
        }

        public int LikeCount { get; set; }
        public int CommentCount { get; set; }
        public bool IsLikedByViewer { get; set; }
        public bool IsPublic { get; set; } = true;
        public IList<PostAttachment> Attachments { get; set; }

        public bool IsAuthor { get; set; }

        public UserProfileSummary RemovedBy { get; set; }

        public DateTime? RemovedDateTime { get; set; }

        public bool IsTimelineOwner { get; set; }

        public UserProfileSummary Author { get; set; }

        public UserProfileSummary TimelineOwner { get; set; }
        /// <summary>
        /// True only for the pair (PostId, 7), so a completed-poll post that shares the id does not
        /// match.
        /// </summary>
        public bool RelatesTo(int postId, int postType)
        {
            return postId == PostId && postType == FeedPostType;
        }
    }
}
