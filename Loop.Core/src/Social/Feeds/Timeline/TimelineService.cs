/*
 * Wraps the social API client's timeline calls: a first timeline load with its owner data, further
 * pages of posts, and a single post looked up by type and id. Each call is handed as a lambda to
 * the query handler, which runs it and returns a QueryResult. Callers such as TimelineProvider
 * check that result for IsSuccess.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Feeds.Timeline
{
    public class TimelineService : ITimelineService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;

        public TimelineService(
            ISocialApiClient socialApiClient,
            IQueryHandler queryHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
        }

        /// <summary>
        /// startFromPostId and startFromPostTypeId together form the paging cursor, and both
        /// default to null.
        /// </summary>
        public async Task<QueryResult<FeedPostsCollection>> GetTimelinePostsAsync(
            int numberOfPostsToFetch,
            int? startFromPostId = null,
            int? startFromPostTypeId = null,
            CancellationToken? cancellationToken = null)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync<FeedPostsCollection>(
                    () => _socialApiClient.GetTimelinePosts(
                        numberOfPostsToFetch,
                        startFromPostId,
                        startFromPostTypeId,
                        cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the first page of posts together with timeline data such as the owner, in a
        /// FeedTimelineDto.
        /// </summary>
        public async Task<QueryResult<FeedTimelineDto>> GetTimelineAsync(
            int numberOfPostsToFetch,
            CancellationToken? cancellationToken = null)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync<FeedTimelineDto>(
                    () => _socialApiClient.GetTimeline(
                        numberOfPostsToFetch,
                        cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// postType comes before postId, both in this signature and in the API call, so swapped
        /// arguments would still compile.
        /// </summary>
        public async Task<QueryResult<IFeedPost>> GetFeedPostAsync(int postType, int postId,
            CancellationToken? cancellationToken = null)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(
                    () => _socialApiClient.GetFeedPost(
                        postType,
                        postId,
                        cancellationToken))
                .ConfigureAwait(false);
        }
    }
}
