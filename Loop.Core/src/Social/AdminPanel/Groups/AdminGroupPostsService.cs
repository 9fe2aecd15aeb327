/*
 * Stateless admin wrappers for group posts. Each method forwards its arguments to the matching
 * admin call on ISocialApiClient and returns what the query handler (reads) or command handler
 * (writes) produces. Nothing is inspected or cached here, so error handling and updating any
 * displayed list are left to the caller. Unlike AdminGroupPostProvider, every comment request
 * takes the post id and cursor explicitly, so one instance can serve any number of posts.
 */
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Posts.Groups;
using Loop.Core.Users;

using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.AdminPanel.Groups
{
    public class AdminGroupPostsService : IAdminGroupPostsService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly ICommandHandler _commandHandler;
        private readonly IQueryHandler _queryHandler;

        public AdminGroupPostsService(ISocialApiClient socialApiClient, ICommandHandler commandHandler, IQueryHandler queryHandler)
        {
            _socialApiClient = socialApiClient;
            _commandHandler = commandHandler;
            _queryHandler = queryHandler;
        }

        /// <summary>
        /// Same remote call as AdminGroupPostProvider.Initialize, but the raw QueryResult is
        /// returned instead of being unpacked into properties.
        /// </summary>
        public async Task<QueryResult<GroupPostDetailsDto>> GetGroupPostDetailsAsync(int postId, CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetGroupPostDetails(postId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// startFromCommentId is the cursor and numberOfCommentsToTake the page size. customerId is
        /// forwarded as a value here, while AdminGroupPostProvider passes null; moderatorMode is
        /// accepted but not sent.
        /// </summary>
        public async Task<QueryResult<GroupPostCommentCollectionDto>> GetGroupPostCommentsAsync(int postId, int startFromCommentId, int numberOfCommentsToTake, int customerId, bool moderatorMode, CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetGroupPostComments(postId, startFromCommentId, numberOfCommentsToTake, customerId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Likes are paged by offset (skip, take), not by an id cursor like comments. For example,
        /// skip 20 and take 10 asks for the third page of ten.
        /// </summary>
        public async Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetPostLikesAsync(int postId, int skip, int take, int? customerId = default(int?), CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetGroupPostLikesAsync(postId, skip, take, customerId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Archives remotely only; the returned CommandResult is the sole signal of success.
        /// </summary>
        public async Task<CommandResult> ArchivePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.AdminArchiveGroupPostAsync(postId, customerId, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult> ArchivePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.AdminArchiveGroupPostCommentAsync(commentId, customerId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// The DTO is passed through unchanged, so which post is affected and whether commenting is
        /// turned on or off depend entirely on its contents.
        /// </summary>
        public async Task<CommandResult> ToggleGroupPostCommentingAsync(ToggleCommentingDto postToggleCommentingDto, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.ToggleGroupPostCommentingAsync(postToggleCommentingDto, cancellationToken)).ConfigureAwait(false);
        }
    }
}
