/*
 * Declares the write operations on page posts: publishing a CreatePost, editing a post's body by
 * id, and switching commenting through a ToggleCommentingDto, each returning a CommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Posts;

namespace Loop.Core.Social.Pages.PageTimeline
{
	public interface IPagePostService
	{
		/// <summary>
		/// The published post comes back as an IFeedPost inside the result.
		/// </summary>
		Task<CommandResult<IFeedPost>> PublishPostAsync(CreatePost post, CancellationToken? cancellationToken = null);

		Task<CommandResult> EditPostAsync(int postId, string body, CancellationToken? cancellationToken = null);
        Task<CommandResult> TogglePagePostCommentingAsync(ToggleCommentingDto toggleCommentingDto, CancellationToken? cancellationToken = null);
    }
}
