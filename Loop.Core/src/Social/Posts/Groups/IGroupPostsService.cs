/*
 * Declares group post operations: reading details, comment batches and likes, archiving posts and
 * comments, and toggling commenting. Reads return QueryResult and writes return CommandResult.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Posts.Groups
{
    public interface IGroupPostsService
    {
        Task<QueryResult<GroupPostDetailsDto>> GetGroupPostDetailsAsync(int postId, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Comment batches start from a comment id and take a count, and also need the customer id
        /// and moderator mode.
        /// </summary>
        Task<QueryResult<GroupPostCommentCollectionDto>> GetGroupPostCommentsAsync(int postId, int startFromCommentId, int numberOfCommentsToTake, int customerId, bool moderatorMode, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Likes are paged by skip and take and come back as ProgressivelyLoaded profile summaries.
        /// </summary>
        Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetPostLikesAsync(int postId, int skip, int take, int? customerId = null, CancellationToken? cancellationToken = null);
        Task<CommandResult> ArchivePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null);
        Task<CommandResult> ArchivePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null);
        Task<CommandResult> ToggleGroupPostCommentingAsync(ToggleCommentingDto postToggleCommentingDto, CancellationToken? cancellationToken = null);
    }
}
