/*
 * Stateless admin read access to group timelines. Each method wraps one ISocialApiClient call in
 * the query handler and returns its QueryResult unchanged. These are the same three calls
 * AdminGroupProvider makes directly, but here customerId comes from the caller instead of being
 * fixed to null.
 */
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Groups;

using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.AdminPanel.Groups
{
    public class AdminGroupTimelineService : IAdminGroupTimelineService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;

        public AdminGroupTimelineService(ISocialApiClient socialApiClient, IQueryHandler queryHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
        }

        /// <summary>
        /// Returns the whole first-page timeline DTO, including the post collection, group summary
        /// and current member, for the caller to unpack.
        /// </summary>
        public async Task<QueryResult<GroupTimelineDto>> GetGroupTimelineAsync(int groupId, int numberOfPostsToFetch, int? customerId, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetGroupTimeline(groupId, numberOfPostsToFetch, customerId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// startFromPostId is the paging cursor; when null it is forwarded as null, and the client
        /// decides where the page begins.
        /// </summary>
        public async Task<QueryResult<GroupPostsCollectionDto>> GetGroupTimelinePostsAsync(int groupId, int numberOfPostsToFetch, int? startFromPostId = null, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetGroupTimelinePosts(groupId, numberOfPostsToFetch, startFromPostId, customerId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches a single timeline post, as AdminGroupProvider.TryReloadPost does when refreshing
        /// one entry.
        /// </summary>
        public async Task<QueryResult<GroupPostDto>> GetGroupTimelinePostAsync(int postId, int? customerId, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetGroupTimelinePost(postId, customerId, cancellationToken)).ConfigureAwait(false);
        }
    }
}
