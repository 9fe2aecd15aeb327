/*
 * Runs a quick search against the social API for a query limited to the given searchable types.
 * The query handler wraps the call and returns a QueryResult holding a list of search summaries.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Search
{
    public class QuickSearchService : IQuickSearchService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;
        public QuickSearchService(ISocialApiClient socialApiClient, IQueryHandler queryHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
        }

        /// <summary>
        /// The query string and type flags are passed through unchanged; any validation or
        /// empty-query handling is left to the client or server.
        /// </summary>
        public async Task<QueryResult<List<ApiSearchSummary>>> QuickSearchAsync(string query, LuceneSearchableType searchTypes, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
                _socialApiClient.QuickSearch(query, searchTypes, cancellationToken)).ConfigureAwait(false);
        }
    }
}
