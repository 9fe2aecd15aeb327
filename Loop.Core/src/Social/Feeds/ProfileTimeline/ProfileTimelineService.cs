/*
 * Fetches a user's profile timeline, further pages of its posts, and single profile posts from the
 * social API. Each method hands a lambda over the API client call to the query handler, which runs
 * it and returns a QueryResult. Nothing is cached or kept between calls.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Feeds.ProfileTimeline
{
    public class ProfileTimelineService : IProfileTimelineService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;

        public ProfileTimelineService(
            ISocialApiClient socialApiClient,
            IQueryHandler queryHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
        }

        /// <summary>
        /// Gets the first view of a user's profile timeline, with up to numberOfPostsToFetch posts,
        /// optionally scoped by customerId.
        /// </summary>
        public async Task<QueryResult<ProfileFeedTimelineDto>> GetProfileTimelineAsync(
            int userId,
            int numberOfPostsToFetch,
            int? customerId,
            CancellationToken? cancellationToken = null)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(() =>
                    _socialApiClient.GetProfileTimeline(userId, numberOfPostsToFetch,
                        customerId, cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// oldestPostPostId is passed unchanged to the API client to mark where the next page of
        /// posts starts.
        /// </summary>
        public async Task<QueryResult<ProfilePostsCollection>> GetProfileTimelinePostsAsync(
            int userId,
            int numberOfPostsToFetch,
            int? oldestPostPostId,
            int? customerId,
            CancellationToken? cancellationToken = null)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(() =>
                    _socialApiClient.GetProfileTimelinePosts(userId,
                        numberOfPostsToFetch, oldestPostPostId, customerId, cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches one profile post by its id, optionally scoped by customerId.
        /// </summary>
        public async Task<QueryResult<ProfilePostDto>> GetProfileFeedPostAsync(
            int postId,
            int? customerId,
            CancellationToken? cancellationToken = null)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(() =>
                    _socialApiClient.GetProfileFeedPost(postId, customerId, cancellationToken))
                .ConfigureAwait(false);
        }
    }
}
