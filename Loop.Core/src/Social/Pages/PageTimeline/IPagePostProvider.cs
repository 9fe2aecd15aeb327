/*
 * Extends IPostProvider with a single page post and its comments. Initialize loads a post by post
 * id, customer id and moderator mode. LoadMoreComments takes the customer id and mode again to
 * fetch further comments, and PostComment submits text with images. Post, Comments and the indexer
 * expose the results, while PageSummary and IsMyPage are settable.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Pages.PageTimeline
{
    public interface IPagePostProvider : Posts.IPostProvider
    {
        List<UserPagePostCommentDto> Comments { get; }

        UserPagePostCommentDto this[int index] { get; }

        UserPagePostDto Post { get;}

        UserPageSummary PageSummary { get; set; }

        bool IsMyPage { get; set; }
            
        Task Initialize(int postId, int customerId, bool moderatorMode, CancellationToken? cancellationToken = null);

        Task LoadMoreComments(int customerId, bool moderatorMode, CancellationToken? cancellationToken = null);

        Task<CommandResult> PostComment(string commentBody, IEnumerable<PostImage> images, CancellationToken? cancellationToken = null);
    }
}
