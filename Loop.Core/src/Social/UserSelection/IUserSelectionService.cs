/*
 * Declares three overloads of user suggestions, scoped by customer ids, by page id, or by search
 * term alone, each paged by skip and take and returning a UsersSuggestionDto.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.UserSelection
{
    public interface IUserSelectionService
    {
        Task<QueryResult<UsersSuggestionDto>> SuggestAllUsersAsync(IEnumerable<int> customerIds, string searchTerm,
            int skip = 0, int take = 20, CancellationToken? cancellationToken = null);

        Task<QueryResult<UsersSuggestionDto>> SuggestAllUsersAsync(int pageId, string searchTerm,
            int skip = 0, int take = 20, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Here skip and take must be given, unlike the other two overloads, where they default to
        /// 0 and 20.
        /// </summary>
        Task<QueryResult<UsersSuggestionDto>> SuggestAllUsersAsync(string searchTerm, int skip, int take,
            CancellationToken? cancellationToken = null);
    }
}
