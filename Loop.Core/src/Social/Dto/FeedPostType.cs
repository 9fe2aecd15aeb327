using Loop.Core.Social.Premium.Dto.Poll;

namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Post type ids of the poll posts, as IFeedPost.PostType carries them.
    /// </summary>
    public static class FeedPostType
    {
        /// <summary>
        /// An open poll the viewer has not voted in.
        /// </summary>
        public const int NotSubmitted = PollPostDto.FeedPostType;

        /// <summary>
        /// A poll the viewer has voted in; its body holds the results.
        /// </summary>
        public const int SubmittedVote = PollCompletedPostDto.FeedPostType;

        /// <summary>
        /// A poll someone else voted in. No feed post the converter reads has this type yet.
        /// </summary>
        public const int SomeoneSubmittedVote = 10;
    }

    /// <summary>
    /// Post types of the group timeline.
    /// </summary>
    public enum PostType
    {
        GroupPost = GroupPostDto.FeedPostType
    }

    /// <summary>
    /// Kinds of feed objects a group timeline holds.
    /// </summary>
    public enum FeedObjectType
    {
        TextPost = GroupPostDto.FeedPostType
    }
}
