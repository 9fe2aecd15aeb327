/*
 * Forwards user-suggestion searches to the social API client through the query handler's remote
 * path. As a result, each call is skipped when offline, and its known network and API exceptions
 * come back as a failed QueryResult instead of being thrown. The three overloads differ only in
 * how the search is scoped: by a set of customer IDs, by a page ID, or by neither.
 */
namespace Loop.Core.Social.UserSelection
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Http;
    using Loop.Core.RequestHandlers;
    using Loop.Core.Social.Dto;
    
    public class UserSelectionService: IUserSelectionService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;
        
        public UserSelectionService(ISocialApiClient socialApiClient, IQueryHandler queryHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
        }

        public async Task<QueryResult<UsersSuggestionDto>> SuggestAllUsersAsync(IEnumerable<int> customerIds, string searchTerm, int skip = 0, int take = 20, CancellationToken? cancellationToken = null)
        {
            // The lambda defers the API call until the handler's connectivity check has passed.
            return await _queryHandler.HandleRemoteQueryAsync(
                    () =>
                    {
                        return _socialApiClient.SuggestAllUsers(customerIds, searchTerm, skip, take, cancellationToken);
                    })
                .ConfigureAwait(false);
        }
        
        public async Task<QueryResult<UsersSuggestionDto>> SuggestAllUsersAsync(int pageId, string searchTerm, int skip = 0, int take = 20, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(
                    () =>
                    {
                        return _socialApiClient.SuggestAllUsers(pageId, searchTerm, skip, take, cancellationToken);
                    })
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike the other two overloads, skip and take have no defaults here; the first two
        /// default to skip 0 and take 20.
        /// </summary>
        public async Task<QueryResult<UsersSuggestionDto>> SuggestAllUsersAsync(string searchTerm, int skip, int take, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(
                    () =>
                    {
                        return _socialApiClient.SuggestAllUsers(searchTerm, skip, take, cancellationToken);
                    })
                .ConfigureAwait(false);
        }
    }
}
