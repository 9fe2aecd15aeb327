/*
 * Gives admins access to a single profile post: reading its details and its comments, and
 * archiving the post or one of its comments. Each method wraps one ISocialApiClient call in a
 * lambda and hands it to the query handler for reads or the command handler for archiving, then
 * returns the handler's result. customerId is nullable throughout and is forwarded unchanged. It
 * is optional on the comment methods but must be passed explicitly to GetPostDetailsAsync and
 * ArchivePostAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.AdminPanel.Profiles
{
    public class AdminProfilePostsService : IAdminProfilePostsService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;

        public AdminProfilePostsService(ISocialApiClient socialApiClient, IQueryHandler queryHandler, ICommandHandler commandHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
        }

        public async Task<QueryResult<ProfilePostDetailsDto>> GetPostDetailsAsync(int postId, int? customerId, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
                _socialApiClient.AdminGetProfilePostDetailsAsync(postId, customerId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the non-generic CommandResult, so the caller learns whether archiving succeeded
        /// but receives no response body.
        /// </summary>
        public async Task<CommandResult> ArchivePostAsync(int postId, int? customerId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                _socialApiClient.AdminArchiveProfilePostAsync(postId, customerId, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult> ArchivePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                _socialApiClient.AdminArchiveProfilePostCommentAsync(commentId, customerId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Comments are paged by a starting comment id and a count, not by a skip offset. Both
        /// values, like customerId, are passed to the API unchanged.
        /// </summary>
        public async Task<QueryResult<ProfilePostCommentCollectionDto>> GetPostCommentsAsync(int postId, int startFromCommentId, int numberOfCommentsToTake, int? customerId = null,
            CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
                _socialApiClient.AdminGetProfilePostCommentsAsync(postId, startFromCommentId,
                    numberOfCommentsToTake, customerId, cancellationToken)).ConfigureAwait(false);
        }
    }
}
