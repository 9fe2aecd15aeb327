/*
 * Declares liking and unliking a group post comment, each taking the whole GroupPostCommentDto
 * rather than an id and returning a CommandResult.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Posts.Groups
{
    public interface IGroupPostCommentLikesService
    {
        Task<CommandResult> UnLikeComment(GroupPostCommentDto groupostCommentDto, CancellationToken? cancellationToken = default(CancellationToken?));
        Task<CommandResult> LikeComment(GroupPostCommentDto groupPostCommentDto, CancellationToken? cancellationToken = default(CancellationToken?));
    }
}
