/*
 * Reads a user's profile timeline for admins: the timeline itself, further batches of its posts,
 * and a single post. The class also implements IProfileTimelineService, so it can be supplied
 * wherever that interface is expected, with each call routed to the admin endpoints of
 * ISocialApiClient. Every method hands one API call to the query handler through a lambda and
 * returns its QueryResult. There is no command path, so no command handler is injected.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Feeds.ProfileTimeline;

namespace Loop.Core.Social.AdminPanel.Profiles
{
    public class AdminProfileTimelineService : IAdminProfileTimelineService, IProfileTimelineService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;

        public AdminProfileTimelineService(ISocialApiClient socialApiClient, IQueryHandler queryHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
        }

        public async Task<QueryResult<ProfileFeedTimelineDto>> GetProfileTimelineAsync(int userId,
            int numberOfPostsToFetch,  int? customerId, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
                    _socialApiClient.AdminGetProfileTimeline(userId, numberOfPostsToFetch, customerId,
                        cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// oldestPostPostId is nullable. It and numberOfPostsToFetch are passed unchanged, which
        /// leaves the choice of which batch to return to the API.
        /// </summary>
        public async Task<QueryResult<ProfilePostsCollection>> GetProfileTimelinePostsAsync(int userId, int numberOfPostsToFetch, int? oldestPostPostId, int? customerId,
            CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
                    _socialApiClient.AdminGetProfileTimelinePosts(userId, numberOfPostsToFetch, oldestPostPostId, customerId, cancellationToken))
                .ConfigureAwait(false);
        }

        public async Task<QueryResult<ProfilePostDto>> GetProfileFeedPostAsync(int postId, int? customerId, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
                _socialApiClient.AdminGetProfileFeedPost(postId, customerId, cancellationToken)).ConfigureAwait(false);
        }
    }
}
