/*
 * Stateless admin read access to page timelines. Each method wraps one ISocialApiClient call in
 * the query handler and returns the QueryResult untouched. Nothing is cached or checked, so
 * callers handle failures and hold the loaded posts themselves.
 */
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Pages.PageTimeline;

using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.AdminPanel.Pages
{
    public class AdminPageTimelineService : IAdminPageTimelineService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;

        public AdminPageTimelineService(ISocialApiClient socialApiClient, IQueryHandler queryHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
        }

        /// <summary>
        /// take defaults to 0 and is forwarded as given, so the client decides how many posts a
        /// zero value returns.
        /// </summary>
        public async Task<QueryResult<UserPageTimeline>> GetPageTimelineAsync(int pageId, int? customerId, int take = 0, CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetPageTimelineAsync(pageId, customerId, take, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Argument order differs from the group timeline service: startFromPostId comes before
        /// numberOfPostsToFetch here, so positional calls must follow this order.
        /// </summary>
        public async Task<QueryResult<UserPagePostCollection>> GetPageTimelinePostsAsync(int pageId, int? startFromPostId, int numberOfPostsToFetch, int? customerId, CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetPageTimelinePostsAsync(pageId, startFromPostId, numberOfPostsToFetch, customerId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Loads one page post by id, which suits refreshing a single entry in a loaded timeline.
        /// </summary>
        public async Task<QueryResult<UserPagePostDto>> GetPageTimelinePostAsync(int postId, int? customerId, CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetPageTimelinePostAsync(postId, customerId, cancellationToken)).ConfigureAwait(false);
        }
    }
}
