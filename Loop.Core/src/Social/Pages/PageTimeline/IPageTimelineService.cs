/*
 * Declares the read side of a page timeline: the whole timeline for a page, a batch of its posts
 * and a single post by id. Each returns a QueryResult, and the customer id is optional on all
 * three.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Timeline;
using Loop.Core.Social.Timeline.Models;

namespace Loop.Core.Social.Pages.PageTimeline
{
    public interface IPageTimelineService
    {
        /// <summary>
        /// take defaults to 0 when not given.
        /// </summary>
        Task<QueryResult<UserPageTimeline>> GetPageTimelineAsync(int pageId, int? customerId, int take = 0, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Batches are keyed on a starting post id plus a count, not on skip and take.
        /// </summary>
        Task<QueryResult<UserPagePostCollection>> GetPageTimelinePostsAsync(int pageId, int? startFromPostId, int numberOfPostsToFetch, int? customerId = null, CancellationToken? cancellationToken = null);
        Task<QueryResult<UserPagePostDto>> GetPageTimelinePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null);
    }
}
