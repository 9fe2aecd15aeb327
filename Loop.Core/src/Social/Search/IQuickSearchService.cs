/*
 * Declares a quick search that takes a query string and a LuceneSearchableType value and returns a
 * list of ApiSearchSummary in a QueryResult.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Search
{
    public interface IQuickSearchService
    {
        Task<QueryResult<List<ApiSearchSummary>>> QuickSearchAsync(string query,
            LuceneSearchableType searchTypes,
            CancellationToken? cancellationToken = null);
    }
}
