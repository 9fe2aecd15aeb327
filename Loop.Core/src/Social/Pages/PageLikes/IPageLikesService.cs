/*
 * Declares a paged query for who liked a page, taking a page id, skip, pageSize and an optional
 * startWith filter. Results come back as ProgressivelyLoaded<UserProfileSummary>.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Pages.PageLikes
{
    public interface IPageLikesService
    {
        Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetPageLikesAsync(
            int pageId,  
            int skip, 
            int pageSize,
            string startWith = "",
            CancellationToken? cancellationToken = null);
    }
}
