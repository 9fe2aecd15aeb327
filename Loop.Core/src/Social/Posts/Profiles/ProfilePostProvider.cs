/*
 * Holds the client-side state for one profile post and its comment thread: the post, the loaded
 * comments and a flag for whether more comments exist. Initialize has to run first, because it
 * sets PostId and fills the list. LoadMoreComments and PostComment then extend that list using the
 * stored PostId. Server calls go through the profile posts service, and new comments are built by
 * the factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Posts.Profiles
{
	public class ProfilePostProvider : IProfilePostProvider
	{
		private readonly IProfilePostsService _profilePostsService;
		private readonly INewProfilePostCommentDtoFactory _newProfilePostCommentDtoFactory;

		private readonly IUserContext _userContext;

		public ProfilePostProvider(IProfilePostsService profilePostsService, INewProfilePostCommentDtoFactory newProfilePostCommentDtoFactory, IUserContext userContext)
		{
			_profilePostsService = profilePostsService;
			_newProfilePostCommentDtoFactory = newProfilePostCommentDtoFactory;
			_userContext = userContext;
			Comments = new List<ProfilePostCommentDto>();
		}

		public List<ProfilePostCommentDto> Comments { get; set; }

		/// <summary>
		/// Reads the list from its end. With three comments, index 0 returns Comments[2] and index
		/// 2 returns Comments[0].
		/// </summary>
		public ProfilePostCommentDto this[int index] => Comments[Comments.Count - 1 - index];

		public bool HasMoreComments { get; set; }

		public int CountOfComments => Comments?.Count ?? 0;

		public ProfilePostDto Post { get; set; }

		public int PostId { get; set; }

		public async Task Initialize(int postId, int? customerId, CancellationToken? cancellationToken = null)
		{
			PostId = postId;
			var computedResult = await _profilePostsService.GetPostDetailsAsync(postId, customerId: customerId, cancellationToken).ConfigureAwait(false);

			// On failure the earlier Post, Comments and HasMoreComments stay as they were, but
			// PostId has already been changed.
			if (!computedResult.IsSuccess) return;
			var result = computedResult.Data;
			Post = result?.ProfilePostDto;
			// A response with no comment collection leaves an empty list, so CountOfComments and the
			// indexer stay usable.
			Comments = result?.ProfilePostCommentCollectionDto?.ProfilePostCommentDtos ?? new List<ProfilePostCommentDto>();
			HasMoreComments = result?.ProfilePostCommentCollectionDto?.HasMoreResults == true;
		}

		public async Task LoadMoreComments(CancellationToken? cancellationToken = null)
		{
			// At least one comment must be loaded, or this index throws. The last comment's
			// CommentId is passed in the skip position of the page request.
			var commentId = Comments[Comments.Count - 1].CommentId;
			var computedResult = await _profilePostsService.GetPostCommentsAsync(PostId, commentId, take: NumberOfCommentsToTake, cancellationToken: cancellationToken).ConfigureAwait(false);
			if (!computedResult.IsSuccess) return;
			var result = computedResult.Data;
			Comments.AddRange(result?.ProfilePostCommentDtos?.ToList() ?? new List<ProfilePostCommentDto>());
			HasMoreComments = result?.HasMoreResults == true;
		}

		public async Task<CommandResult> PostComment(string commentBody, IEnumerable<PostImage> images, CancellationToken? cancellationToken = default)
		{
			var newCommentRequestDto = _newProfilePostCommentDtoFactory.CreateItem(commentBody, images);

			var result = await _profilePostsService.PostComment(PostId, newCommentRequestDto, cancellationToken).ConfigureAwait(false);
			if (result == null || !result.IsSuccess)
				return new CommandResult(result?.Errors, null) { IsSuccess = false };

			if (result.Data != null)
			{
				var comment = result.Data;
				// Replaces whatever author the service returned with the current user's image,
				// name and id from the user context.
				comment.Author = new UserProfileSummary
				{
					ImageUrl = _userContext.ImageUrl,
					Name = _userContext.DisplayName,
					Id = _userContext.Id
				};

				// A posted comment goes to the front of the list, while LoadMoreComments appends
				// to the end.
				Comments?.Insert(0, comment);


				if (Post != null)
				{
					Post.CommentCount++;
				}
			}

			return new CommandResult { IsSuccess = true };
		}

		public const int NumberOfCommentsToTake = 10;
	}
}
