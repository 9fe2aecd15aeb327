/*
 * Declares liking and unliking a page post comment. Both take the whole UserPagePostCommentDto
 * rather than an id, and both return a plain CommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages.PageTimeline
{
    public interface IPagePostCommentLikesService
    {
        Task<CommandResult> LikeCommentAsync(UserPagePostCommentDto userPagePostCommentDto, CancellationToken? cancellationToken = null);
        Task<CommandResult> UnLikeCommentAsync(UserPagePostCommentDto userPagePostCommentDto, CancellationToken? cancellationToken = null);
    }
}
