/*
 * Likes and unlikes a page post comment for the viewer. Each call first changes the comment DTO's
 * like count and viewer flag in memory. It then sends the change to the social API by passing a
 * delegate to the command handler, and returns that handler's CommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages.PageTimeline
{
    public class PagePostCommentLikesService : IPagePostCommentLikesService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly ICommandHandler _commandHandler;

        public PagePostCommentLikesService(ISocialApiClient pagesClient, ICommandHandler commandHandler)
        {
            _socialApiClient = pagesClient;
            _commandHandler = commandHandler;
        }

        public async Task<CommandResult> LikeCommentAsync(UserPagePostCommentDto userPagePostCommentDto,
            CancellationToken? cancellationToken = null)
        {
            // The count and flag are changed before the request is sent, and this method does not
            // restore them if the returned CommandResult reports failure.
            userPagePostCommentDto.LikeCount++;
            userPagePostCommentDto.IsLikedByViewer = true;

            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context.
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.LikePagePostComment(userPagePostCommentDto.CommentId, cancellationToken))
                .ConfigureAwait(false);
        }

        public async Task<CommandResult> UnLikeCommentAsync(UserPagePostCommentDto userPagePostCommentDto,
            CancellationToken? cancellationToken = null)
        {
            // Mirrors LikeCommentAsync: a count of 5 becomes 4 and the flag is cleared, whatever
            // the request returns.
            userPagePostCommentDto.LikeCount--;
            userPagePostCommentDto.IsLikedByViewer = false;

            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.UnlikePagePostComment(userPagePostCommentDto.CommentId, cancellationToken))
                .ConfigureAwait(false);
        }
    }
}
