/*
 * Declares page post operations: details and comment batches that depend on customer id and
 * moderator mode, archiving of posts and comments, and like lists for posts and for single
 * comments. Reads return QueryResult and writes return CommandResult.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Posts.Pages
{
    public interface IPagePostsService
    {
        Task<QueryResult<UserPagePostDetailsDto>> GetPostDetailsAsync(int postId, int customerId, bool moderatorMode, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Comments here are paged by skip and take, not from a starting comment id as in the group
        /// service.
        /// </summary>
        Task<QueryResult<UserPagePostCommentCollectionDto>> GetPostCommentsAsync(int postId, int skip, int take, int customerId, bool moderatorMode, CancellationToken? cancellationToken = null);
        Task<CommandResult> ArchivePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null);
        Task<CommandResult> ArchivePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null);
        Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetPostLikesAsync(int postId, int skip, int take, int? customerId = null, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Comment likes take only the comment id and paging values, with no customer id.
        /// </summary>
        Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetPostCommentLikesAsync(int commentId, int skip, int take, CancellationToken? cancellationToken = null);
    }
}
