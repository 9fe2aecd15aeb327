/*
 * Extends IPostProvider with a stateful view of one profile post. Initialize takes the post id and
 * an optional customer id. LoadMoreComments and PostComment take no post id, so they rely on the
 * post given to Initialize, and Comments holds the loaded ProfilePostCommentDto items.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Posts.Profiles
{
    public interface IProfilePostProvider: IPostProvider
    {
        ProfilePostDto Post { get; }

        List<ProfilePostCommentDto> Comments { get; }

        new ProfilePostCommentDto this[int index] { get; }

        Task Initialize(int postId, int? customerId = null, CancellationToken? cancellationToken = null);

        Task LoadMoreComments(CancellationToken? cancellationToken = null);

        /// <summary>
        /// Returns a CommandResult with no payload, unlike the service call that hands back the
        /// created comment.
        /// </summary>
        Task<CommandResult> PostComment(string commentBody, IEnumerable<PostImage> images, CancellationToken? cancellationToken = null);
    }
}
