/*
 * Extends IPostProvider with a stateful view of one group post. Initialize takes the post id, and
 * Post, GroupSummary and Comments expose what the provider holds. LoadMoreComments and PostComment
 * need the customer id and moderator mode on every call, while archiving takes an optional
 * customer id.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Posts.Groups
{
    public interface IGroupPostProvider: IPostProvider
    {
        List<GroupPostCommentDto> Comments { get; }
        new GroupPostCommentDto this[int index] { get; }
        GroupPostDto Post { get; }
        GroupSummary GroupSummary { get; }
        Task<CommandResult> ArchivePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null);
        Task<CommandResult> ArchivePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null);
        Task Initialize(int postId, CancellationToken? cancellationToken = null);
        Task LoadMoreComments(int customerId, bool moderatorMode, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Posting takes the comment text and images directly rather than a prepared dto.
        /// </summary>
        Task<CommandResult> PostComment(string commentBody, int customerId, bool moderatorMode, IEnumerable<PostImage> images, CancellationToken? cancellationToken = null);
    }
}
