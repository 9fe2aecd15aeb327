/*
 * Toggles a viewer's like on a profile post comment: it adjusts the count and flag on the given
 * DTO, then tells the posts service.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Posts.Profiles
{
    public class ProfilePostCommentLikesService : IProfilePostCommentLikesService
    {
        private readonly IProfilePostsService _profilePostsService;

        public ProfilePostCommentLikesService(IProfilePostsService profilePostsService)
        {
            _profilePostsService = profilePostsService;
        }

        public async Task UnLikeComment(ProfilePostCommentDto profilePostCommentDto,
            CancellationToken? cancellationToken = null)
        {
            // The DTO changes before the service call, and the call's outcome is not inspected, so
            // the local change stays whatever the call returns.
            profilePostCommentDto.LikeCount--;
            profilePostCommentDto.IsLikedByViewer = false;

            await _profilePostsService.UnlikePostComment(profilePostCommentDto.CommentId, cancellationToken).ConfigureAwait(false);
        }

        public async Task LikeComment(ProfilePostCommentDto profilePostCommentDto,
            CancellationToken? cancellationToken = null)
        {
            // Mirrors UnLikeComment; calling this twice raises the count by 2.
            profilePostCommentDto.LikeCount++;
            profilePostCommentDto.IsLikedByViewer = true;

            await _profilePostsService.LikePostComment(profilePostCommentDto.CommentId, cancellationToken).ConfigureAwait(false);
        }
    }
}
