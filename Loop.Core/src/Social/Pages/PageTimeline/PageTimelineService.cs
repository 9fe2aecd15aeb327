/*
 * Read-only wrappers that send page timeline requests to the social API client through the query
 * handler, which wraps each outcome in a QueryResult. The timeline call returns the page header
 * with its first posts. The posts call continues from a given post id, and the single-post call
 * fetches one post by its id.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages.PageTimeline
{
    public class PageTimelineService : IPageTimelineService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;

        public PageTimelineService(ISocialApiClient socialApiClient, IQueryHandler queryHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
        }

        /// <summary>
        /// take defaults to 0 and is passed on unchanged, along with the optional customer id.
        /// </summary>
        public async Task<QueryResult<UserPageTimeline>> GetPageTimelineAsync(int pageId, int? customerId, int take = 0,
            CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(
                    () => _socialApiClient.GetPageTimelineAsync(pageId, customerId, take, cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Arguments are passed by name, so their order here need not match the client's parameter
        /// order. A null startFromPostId is passed on as is.
        /// </summary>
        public async Task<QueryResult<UserPagePostCollection>> GetPageTimelinePostsAsync(int pageId,
            int? startFromPostId, int numberOfPostsToFetch, int? customerId, CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPageTimelinePostsAsync(pageId,
                    startFromPostId: startFromPostId, numberOfPostsToFetch: numberOfPostsToFetch, customerId: customerId, cancellationToken: cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// The reply's data is a single post. PageProvider treats a successful reply with null data
        /// as a deleted post.
        /// </summary>
        public async Task<QueryResult<UserPagePostDto>> GetPageTimelinePostAsync(int postId, int? customerId, CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(
                () => _socialApiClient.GetPageTimelinePostAsync(postId, customerId, cancellationToken)).ConfigureAwait(false);
        }
    }
}
