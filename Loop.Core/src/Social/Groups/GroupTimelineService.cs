/*
 * Reads a group's timeline from the social API: the first view with up to a given number of posts,
 * further pages from a starting post id, and single group posts. Every call goes through the query
 * handler, which runs the API lambda and wraps the outcome in a QueryResult. customerId is
 * optional and passed on unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Groups
{
    public class GroupTimelineService : IGroupTimelineService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;

        public GroupTimelineService(
            ISocialApiClient socialApiClient,
            IQueryHandler queryHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
        }

        /// <summary>
        /// customerId and cancellationToken default to null and are forwarded to the API client as
        /// they are.
        /// </summary>
        public async Task<QueryResult<GroupTimelineDto>> GetGroupTimelineAsync(
            int groupId,
            int numberOfPostsToFetch,
            int? customerId = null,
            CancellationToken? cancellationToken = null)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(() =>
                    _socialApiClient.GetGroupTimeline(groupId, numberOfPostsToFetch,
                          customerId, cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// startFromPostId marks the paging position, and unlike the main timeline no post type is
        /// sent, only the id.
        /// </summary>
        public async Task<QueryResult<GroupPostsCollectionDto>> GetGroupTimelinePostsAsync(
            int groupId,
            int numberOfPostsToFetch,
            int? startFromPostId = null,
            int? customerId = null,
            CancellationToken? cancellationToken = null)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(() =>
                    _socialApiClient.GetGroupTimelinePosts(groupId, numberOfPostsToFetch,
                        startFromPostId,
                        customerId, cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Looks up one group post by its id alone, with no group id.
        /// </summary>
        public async Task<QueryResult<GroupPostDto>> GetGroupTimelinePostAsync(
            int postId,
            int? customerId = null,
            CancellationToken? cancellationToken = null)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(() =>
                    _socialApiClient.GetGroupTimelinePost(postId, customerId, cancellationToken))
                .ConfigureAwait(false);
        }
    }
}
