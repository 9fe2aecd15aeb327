/*
 * Declares profile post operations: liking and unliking posts and comments by id, reading details,
 * comment batches and likes, creating posts and comments, and archiving. Writes return
 * CommandResult, some carrying the created item, and reads return QueryResult.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Posts.Profiles
{
    public interface IProfilePostsService
    {
        Task<CommandResult> LikePost(int postId, CancellationToken? cancellationToken = null);

        Task<CommandResult> UnlikePost(int postId, CancellationToken? cancellationToken = null);

        Task<CommandResult> LikePostComment(int commentId, CancellationToken? cancellationToken = null);

        Task<CommandResult> UnlikePostComment(int commentId, CancellationToken? cancellationToken = null);

        Task<QueryResult<ProfilePostDetailsDto>> GetPostDetailsAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Comments are paged by skip and take, with an optional customer id.
        /// </summary>
        Task<QueryResult<ProfilePostCommentCollectionDto>> GetPostCommentsAsync(int postId, int skip, int take,
            int? customerId = null,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// The post body and its AttachedImage items are passed separately, and the new post comes
        /// back as an IFeedPost.
        /// </summary>
        Task<CommandResult<IFeedPost>> MakePostAsync(ApiPostUpdate post,
            IEnumerable<AttachedImage> images,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Needs the post id plus a NewProfilePostCommentDto, which
        /// INewProfilePostCommentDtoFactory can build from text and images; the created comment
        /// comes back in the result.
        /// </summary>
        Task<CommandResult<ProfilePostCommentDto>> PostComment(int postId, NewProfilePostCommentDto newCommentRequestDto,
            CancellationToken? cancellationToken = null);

        Task<CommandResult> ArchivePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null);

        Task<CommandResult> ArchivePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null);

        Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetPostLikesAsync(int postId, int skip, int take, int? customerId = null, CancellationToken? cancellationToken = null);
    }
}
