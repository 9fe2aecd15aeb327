/*
 * Declares liking and unliking a profile post comment by its whole dto; both return a plain Task,
 * so no CommandResult reaches the caller.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Posts.Profiles
{
    public interface IProfilePostCommentLikesService
    {
        Task UnLikeComment(ProfilePostCommentDto profilePostCommentDto,
            CancellationToken? cancellationToken = null);

        Task LikeComment(ProfilePostCommentDto profilePostCommentDto,
            CancellationToken? cancellationToken = null);
    }
}
