/*
 * Forwards page-post reads and archive requests to the social API client, sending each call
 * through a handler rather than calling the client directly. Reads (likes, comment likes, details,
 * comments) go through the query handler and return QueryResult values. Archiving a post or
 * comment goes through the command handler and returns a CommandResult. Each client call is
 * wrapped in a lambda, so the handler decides when to invoke it, and each method returns the
 * handler's result unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Posts.Pages
{
	public class PagePostsService : IPagePostsService
    {
	    private readonly ISocialApiClient _socialApiClient;
	    private readonly IQueryHandler _queryHandler;
	    private readonly ICommandHandler _commandHandler;

	    public PagePostsService(ISocialApiClient pagePostsClient, IQueryHandler queryHandler, ICommandHandler commandHandler)
	    {
		    _socialApiClient = pagePostsClient;
		    _queryHandler = queryHandler;
		    _commandHandler = commandHandler;
	    }

		/// <summary>
		/// The lambda is passed without being run, so the archive request is sent only when the
		/// command handler invokes it.
		/// </summary>
		public async Task<CommandResult> ArchivePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
			var cr = await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.ArchivePostAsync(postId, customerId, cancellationToken)).ConfigureAwait(false);

            return cr;
        }

        public async Task<QueryResult<ProgressivelyLoaded<Core.Users.UserProfileSummary>>> GetPostLikesAsync(int postId, int skip, int take, int? customerId = null, CancellationToken? cancellationToken = null)
        {
	        var cr = await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPostLikesAsync(postId, skip, take, customerId, cancellationToken)).ConfigureAwait(false);

			return cr;
        }

        /// <summary>
        /// Unlike the post-level queries, this one takes no customerId and pages only by skip and
        /// take. For example, skip 20 and take 10 asks for the third page of ten.
        /// </summary>
        public async Task<QueryResult<ProgressivelyLoaded<Core.Users.UserProfileSummary>>> GetPostCommentLikesAsync(int commentId, int skip, int take, CancellationToken? cancellationToken = null)
        {
	        var cr = await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPostCommentLikesAsync(commentId, skip, take, cancellationToken)).ConfigureAwait(false);

			return cr;
        }

        public async Task<CommandResult> ArchivePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
	        var cr = await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.ArchivePostCommentAsync(commentId, customerId, cancellationToken)).ConfigureAwait(false);

			return cr;
        }

        /// <summary>
        /// The customer id is required here, and moderatorMode is passed to the client as is.
        /// </summary>
        public async Task<QueryResult<UserPagePostDetailsDto>> GetPostDetailsAsync(int postId, int customerId, bool moderatorMode, CancellationToken? cancellationToken = null)
        {
	        var cr = await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPostDetailsAsync(postId, customerId, moderatorMode, cancellationToken)).ConfigureAwait(false);

			return cr;
        }

        public async Task<QueryResult<UserPagePostCommentCollectionDto>> GetPostCommentsAsync(int postId, int skip, int take, int customerId, bool moderatorMode, CancellationToken? cancellationToken = null)
        {
	        var cr = await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPostCommentsAsync(postId, skip, take, customerId, moderatorMode, cancellationToken)).ConfigureAwait(false);

			return cr;
        }
    }
}
