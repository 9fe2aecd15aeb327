/*
 * Fetches, in pages, the user profiles that liked a given page. The request goes through the query
 * handler, so the caller gets a QueryResult holding a ProgressivelyLoaded batch.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Pages.PageLikes
{
    public class PageLikesService: IPageLikesService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;

        public PageLikesService(ISocialApiClient socialApiClient, IQueryHandler queryHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
        }

        public async Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetPageLikesAsync(int pageId, int skip,
            int pageSize, string startWith = "", CancellationToken? cancellationToken = default)
        {
            // skip, pageSize and startWith are passed through unchanged, and startWith is empty by
            // default.
            return await _queryHandler.HandleRemoteQueryAsync(() =>
                _socialApiClient.GetWhoLikedPage(pageId, skip, pageSize, startWith, cancellationToken)).ConfigureAwait(false);

        }
    }
}
