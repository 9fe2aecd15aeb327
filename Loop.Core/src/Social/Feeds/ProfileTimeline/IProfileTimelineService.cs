/*
 * Declares profile timeline reads: an initial timeline, further posts continuing from the oldest
 * post already held, and a single post by ID. Every method takes a nullable customerId and an
 * optional cancellation token that defaults to null.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Feeds.ProfileTimeline
{
    public interface IProfileTimelineService
    {
        Task<QueryResult<ProfileFeedTimelineDto>> GetProfileTimelineAsync(int profileId, int numberOfPostsToFetch,
            int? customerId, CancellationToken? cancellationToken = null);

        Task<QueryResult<ProfilePostsCollection>> GetProfileTimelinePostsAsync(int profileId, int numberOfPostsToFetch,
            int? oldestPostPostId, int? customerId, CancellationToken? cancellationToken = null);

        Task<QueryResult<ProfilePostDto>> GetProfileFeedPostAsync(int postId, 
            int? customerId, CancellationToken? cancellationToken = null);
    }
}
