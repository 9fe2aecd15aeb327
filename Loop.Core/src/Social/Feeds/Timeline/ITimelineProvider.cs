/*
 * Declares a stateful timeline. Initialize and LoadMorePosts load posts asynchronously,
 * HasMorePosts tells whether another load may return more, and Posts, Count and the indexer expose
 * what has been loaded. TimelineOwner is null for the app timeline.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Feeds.Timeline
{
    public interface ITimelineProvider
    {
        Task Initialize(CancellationToken? cancellationToken = null);
        Task LoadMorePosts(CancellationToken? cancellationToken = null);
        List<IFeedPost> Posts { get; set; }
        IFeedPost this[int index] { get; }
        int Count { get; }
        bool HasMorePosts { get; }
        UserProfileSummary TimelineOwner { get; } //null for app timeline
        /// <summary>
        /// Both Try methods find a post by post type and ID together and report success as a bool.
        /// </summary>
        bool TryRemovePost(int postType, int postId);
        Task<bool> TryReloadPost(int postType, int postId, CancellationToken? cancellationToken = default);
    }
}
