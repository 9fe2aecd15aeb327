/*
 * Stateless admin wrappers for page posts. Each method forwards to the matching page endpoint on
 * ISocialApiClient through the query or command handler and returns that handler's result. Unlike
 * the group counterparts, details and comment requests carry both customerId and moderatorMode
 * through to the client. No state is kept between calls, so callers supply the post id and any
 * paging cursor every time.
 */
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Posts.Pages;
using Loop.Core.Users;

using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.AdminPanel.Pages
{
    public class AdminPagePostsService : IAdminPagePostsService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;

        public AdminPagePostsService(ISocialApiClient socialApiClient, IQueryHandler queryHandler, ICommandHandler commandHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
        }

        /// <summary>
        /// customerId and moderatorMode are both forwarded, so the details returned can depend on
        /// who is viewing and in which mode.
        /// </summary>
        public async Task<QueryResult<UserPagePostDetailsDto>> GetPostDetailsAsync(int postId, int customerId, bool moderatorMode, CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetPagePostDetailsAsync(postId, customerId, moderatorMode, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// customerId is nullable here and has no default, so callers must pass it explicitly, even
        /// as null.
        /// </summary>
        public async Task<CommandResult> ArchivePostAsync(int postId, int? customerId, CancellationToken? cancellationToken = default)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.AdminArchivePagePostAsync(postId, customerId, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult> ArchivePostCommentAsync(int commentId, int? customerId = default(int?), CancellationToken? cancellationToken = default)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.AdminArchivePagePostCommentAsync(commentId, customerId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Offset paging: skip and take count users. For example, skip 0 and take 25 asks for the
        /// first 25 likes.
        /// </summary>
        public async Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetPostLikesAsync(int postId, int skip, int take, int? customerId = default(int?), CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetPagePostLikesAsync(postId, skip, take, customerId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Throws NotImplementedException on every call without making a request, so nothing should
        /// route comment likes through this service.
        /// </summary>
        public Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetPostCommentLikesAsync(int commentId, int skip, int take, CancellationToken? cancellationToken = null)
        {
            throw new System.NotImplementedException("This isn't used at all. Unfortunately we are using the wrong pattern here so we are stuck with this");
        }

        /// <summary>
        /// startFromCommentId is the cursor and numberOfCommentsToTake the page size; the returned
        /// collection's contents and paging flags come from the client.
        /// </summary>
        public async Task<QueryResult<UserPagePostCommentCollectionDto>> GetPostCommentsAsync(int postId, int startFromCommentId, int numberOfCommentsToTake, int customerId, bool moderatorMode, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetPagePostCommentsAsync(postId, startFromCommentId, numberOfCommentsToTake, customerId, moderatorMode, cancellationToken)).ConfigureAwait(false);
        }
    }
}
