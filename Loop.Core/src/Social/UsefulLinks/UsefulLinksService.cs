/*
 * Fetches the list of useful links from the social API, always remotely, with the query handler
 * running the call and wrapping its outcome in a QueryResult.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.UsefulLinks
{
    public class UsefulLinksService : IUsefulLinksService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;

        public UsefulLinksService(ISocialApiClient socialApiClient, IQueryHandler queryHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
        }

        public async Task<QueryResult<List<CustomersUsefulLinksDto>>> GetUsefulLinksAsync(CancellationToken? cancellationToken = null)
        {
            // The API call is passed as a lambda so the query handler invokes it itself; the token
            // is forwarded unchanged, null included.
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetUsefulLinksAsync(cancellationToken)).ConfigureAwait(false);
        }
    }
}
