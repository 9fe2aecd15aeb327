/*
 * Declares app timeline reads: an initial timeline, further posts continuing from a given post,
 * and a single post looked up by type and ID.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Feeds.Timeline
{
    public interface ITimelineService
    {
        /// <summary>
        /// Posts are keyed by type and ID together, as in GetFeedPostAsync, so the start point
        /// takes both values and each defaults to null.
        /// </summary>
        Task<QueryResult<FeedPostsCollection>> GetTimelinePostsAsync(int numberOfPostsToFetch
            , int? startFromPostId = null, int? startFromPostTypeId = null
            , CancellationToken? cancellationToken = null);

        Task<QueryResult<FeedTimelineDto>> GetTimelineAsync(
            int numberOfPostsToFetch, CancellationToken? cancellationToken = null);

        Task<QueryResult<IFeedPost>> GetFeedPostAsync(int postType, int postId,
            CancellationToken? cancellationToken = null);
    }
}
