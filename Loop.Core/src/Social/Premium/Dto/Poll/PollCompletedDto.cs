/*
 * Shapes for a finished poll: PollCompletedDto is one question whose Data holds label and value
 * pairs, and PollCompletedPostDto carries such a poll as a feed post of fixed type 8.
 * PollMapper.DeserializeVotedPollData reads a JSON array of PollCompletedDto and keeps only the
 * first element.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Premium.Dto.Poll
{
    public class PollCompletedDto
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public int Order { get; set; }
        public int Type { get; set; }
        public bool IsOptional { get; set; }
        public List<PollCompletedOptionsDto> Data { get; set; }
        public string CustomerCode { get; set; }
    }

    public class PollCompletedOptionsDto
    {
        public string Label { get; set; }
        public int Value { get; set; }
    }

    public class PollCompletedPostDto: IFeedPollPost
    {
        public int PostId { get; set; }
        public string Body { get; set; }
        public bool MoreBodyText { get; set; }
        public DateTime Created { get; set; }
        /// <summary>
        /// PostType returns this constant and has no setter, so every instance reports 8 and it
        /// cannot differ per post.
        /// </summary>
        public const int FeedPostType = 8;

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
        /// Matches only when both id and type agree, so a PollPostDto (type 7) with the same PostId
        /// never counts as this post; RelatesTo(5, 7) is false even when PostId is 5.
        /// </summary>
        public bool RelatesTo(int postId, int postType)
        {
            return postId == PostId && postType == FeedPostType;
        }
    }
}
