/*
 * Wraps the social API client's group post calls. Reads go through the query handler and return
 * QueryResult values; archiving and toggling commenting go through the command handler and return
 * CommandResult. Each method passes its arguments unchanged into a delegate, and the handler runs
 * that delegate and builds the result from it.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Posts.Groups
{
    public class GroupPostsService : IGroupPostsService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;

        public GroupPostsService(ISocialApiClient socialApiClient, IQueryHandler queryHandler, ICommandHandler commandHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
        }

        /// <summary>
        /// Returns the post together with a first batch of comments and a group summary, which
        /// GroupPostProvider.Initialize reads from the one response.
        /// </summary>
        public async Task<QueryResult<GroupPostDetailsDto>> GetGroupPostDetailsAsync(int postId, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetGroupPostDetails(postId, cancellationToken)
            ).ConfigureAwait(false);
        }

        /// <summary>
        /// startFromCommentId and numberOfCommentsToTake mark where the batch begins and how many
        /// comments to take; GroupPostProvider passes its last loaded comment's id and 10.
        /// customerId and moderatorMode are forwarded as given.
        /// </summary>
        public async Task<QueryResult<GroupPostCommentCollectionDto>> GetGroupPostCommentsAsync(int postId, int startFromCommentId, int numberOfCommentsToTake, int customerId, bool moderatorMode, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(()
                => _socialApiClient.GetGroupPostComments(postId, startFromCommentId, numberOfCommentsToTake, customerId, moderatorMode, cancellationToken)
            ).ConfigureAwait(false);
        }

        /// <summary>
        /// Likes are paged by skip and take offsets rather than by an id, and come back as a
        /// ProgressivelyLoaded collection of user summaries.
        /// </summary>
        public async Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetPostLikesAsync(int postId, int skip, int take, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(()
                => _socialApiClient.GetGroupPostLikesAsync(postId, skip, take, customerId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// customerId is optional in both archive calls and is forwarded as null when left out.
        /// </summary>
        public async Task<CommandResult> ArchivePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.ArchiveGroupPostAsync(postId, customerId, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult> ArchivePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.ArchiveGroupPostCommentAsync(commentId, customerId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// The whole dto is forwarded; this service reads none of its fields.
        /// </summary>
        public async Task<CommandResult> ToggleGroupPostCommentingAsync(ToggleCommentingDto postToggleCommentingDto, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.ToggleGroupPostCommentingAsync(postToggleCommentingDto, cancellationToken)).ConfigureAwait(false);
        }
    }
}
