/*
 * Declares admin actions on a profile post: reading its details, paging its comments, and
 * archiving the post or one comment. customerId is optional on every call.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.AdminPanel.Profiles
{
    public interface IAdminProfilePostsService
    {
        Task<QueryResult<ProfilePostDetailsDto>> GetPostDetailsAsync(
            int postId, int? customerId = default, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Comments page by skip and take, which have no defaults.
        /// </summary>
        Task<QueryResult<ProfilePostCommentCollectionDto>> GetPostCommentsAsync(
            int postId, int skip, int take, int? customerId = default, CancellationToken? cancellationToken = default);

        Task<CommandResult> ArchivePostAsync(
            int postId, int? customerId = default, CancellationToken? cancellationToken = default);

        Task<CommandResult> ArchivePostCommentAsync(
            int commentId, int? customerId = default, CancellationToken? cancellationToken = default);
    }
}
