/*
 * Likes and unlikes a group post comment. It changes the comment dto's like count and viewer flag
 * first, then sends the request through the command handler and returns that handler's result.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Posts.Groups
{
    public class GroupPostCommentLikesService : IGroupPostCommentLikesService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly ICommandHandler _commandHandler;

        public GroupPostCommentLikesService(ISocialApiClient socialApiClient, ICommandHandler commandHandler)
        {
            _socialApiClient = socialApiClient;
            _commandHandler = commandHandler;
        }

        public async Task<CommandResult> UnLikeComment(GroupPostCommentDto groupPostCommentDto, CancellationToken? cancellationToken = null)
        {
            // The dto is changed before the call and is left as is whatever the result is, so the
            // caller sees the new state at once and must handle a failed result itself.
            groupPostCommentDto.LikeCount--;
            groupPostCommentDto.IsLikedByViewer = false;

            // The handler receives a delegate rather than a running task, so it decides when the
            // API call runs, and it produces the CommandResult returned here.
            return await _commandHandler.HandleRemoteCommandAsync(
                    () => _socialApiClient.UnlikeGroupPostComment(groupPostCommentDto.CommentId, cancellationToken)
                ).ConfigureAwait(false);
        }

        public async Task<CommandResult> LikeComment(GroupPostCommentDto groupPostCommentDto, CancellationToken? cancellationToken = null)
        {
            // Does not check IsLikedByViewer first, so two calls raise LikeCount twice.
            groupPostCommentDto.LikeCount++;
            groupPostCommentDto.IsLikedByViewer = true;

            return await _commandHandler.HandleRemoteCommandAsync(
                () => _socialApiClient.LikeGroupPostComment(groupPostCommentDto.CommentId, cancellationToken)).ConfigureAwait(false);
        }
    }
}
