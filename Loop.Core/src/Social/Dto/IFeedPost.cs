using Loop.Core.Users;
using System;

namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Adds body, author and removal state on top of the shared feed post contract.
    /// </summary>
    public interface IFeedPollPost : IFeedPost
    {
        string Body { get; set; }
        bool MoreBodyText { get; set; }
        DateTime Created { get; set; }
        bool IsAuthor { get; set; }
        UserProfileSummary RemovedBy { get; set; }
        /// <summary>
        /// Null while the post has not been removed; RemovedBy is filled in at the same time.
        /// </summary>
        DateTime? RemovedDateTime { get; set; }
        bool IsTimelineOwner { get; set; }
        UserProfileSummary Author { get; set; }
        UserProfileSummary TimelineOwner { get; set; }
    }

    /// <summary>
    /// A post is identified by the pair of PostId and PostType, because ids of different post types
    /// can overlap.
    /// </summary>
    public interface IFeedPost
    {
        /// <summary>
        /// Unique Id of the post.
        /// </summary>
        int PostId { get; }

        /// <summary>
        /// The post type. See <see cref="Loop.Core.Social.Dto.FeedConstants"/> for post type Ids.
        /// </summary>
        int PostType { get; }

        /// <summary>
        /// If true this post is public. 
        /// </summary> 
        bool IsPublic { get; set; }

        /// <summary>
        /// Returns true if the post is related the (post id, post type) arguments. This is used
        /// to reload shared posts.
        /// </summary>
        bool RelatesTo(int postId, int postType);
    }
}
