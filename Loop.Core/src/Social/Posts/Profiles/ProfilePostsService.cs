/*
 * Calls the social API for profile posts: creating posts and comments, liking, archiving, and
 * reading details, comments and likes. Each remote call is wrapped in a lambda and passed to the
 * command handler for writes or the query handler for reads, and the handler turns the outcome
 * into a result. Creating a post or comment sends the text first. Then, if images were supplied
 * and the server returned an id, it starts the uploads through PostAttachments without awaiting
 * them, so the caller gets its result before the uploads finish. The returned DTOs are assembled
 * locally from the response, the request and the user context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;
using Loop.Framework.Core.Extensions;

namespace Loop.Core.Social.Posts.Profiles
{
	public class ProfilePostsService : IProfilePostsService
    {
	    private readonly ISocialApiClient _socialApiClient;
	    private readonly IQueryHandler _queryHandler;
	    private readonly ICommandHandler _commandHandler;
	    private readonly ILocalizationService _localizationService;
	    private readonly IUserContext _userContext;

	    public ProfilePostsService(ISocialApiClient socialApiClient, IQueryHandler queryHandler, ICommandHandler commandHandler, ILocalizationService localizationService, IUserContext userContext)
	    {
		    _socialApiClient = socialApiClient;
		    _queryHandler = queryHandler;
		    _commandHandler = commandHandler;
		    _localizationService = localizationService;
		    _userContext = userContext;
	    }
	    public async Task<CommandResult<ProfilePostCommentDto>> PostComment(int postId, NewProfilePostCommentDto newCommentRequestDto, CancellationToken? cancellationToken = null)
	    {
		    // A null Images list gives a null attachedImages, which the later check treats as
		    // having no images.
		    var attachedImages = newCommentRequestDto.Images?.Select(i => new AttachedImage { Filename = i.ImagePath, Image = i.ImageFile }).ToList();

			var newLegacyComment = new ApiCommentUpdate
		    {
				Content = newCommentRequestDto.BodyText,
				ParentPostID = postId
			};

			// The text and parent post id go to the profilecomments endpoint first, because the
			// attachments need the id the server assigns to the new comment.
			var computedPost = await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.PostAsync<ApiCommentUpdate, ApiComment>("profilecomments", newLegacyComment)).ConfigureAwait(false);

			// A failed call, or one with no data, is converted into a failed comment result by the
			// command handler without building a DTO.
			if (computedPost == null || !computedPost.IsSuccess || computedPost.Data == null)
			    return _commandHandler.FromResult<ApiComment, ProfilePostCommentDto>(computedPost);

						
		    // Uploads start only when the server id is positive and there is at least one image.
		    // The returned task is not awaited here.
		    if (attachedImages?.Any() == true && computedPost.Data.ID> 0)
		    {
			    PostAttachments(computedPost.Data.ID, attachedImages).SafeFireAndForget();
		    }

			// The author name falls back to AuthorUsername when AuthorTitle is null.
			// ProfilePostProvider.PostComment later replaces this author with the current user.
			return _commandHandler.FromResult(new ProfilePostCommentDto
			{
				IsPublic = true,
				Body = computedPost.Data.Content,
				Author = new UserProfileSummary
				{
					ImageUrl = computedPost.Data.AuthorProfileImageURL,
					Name = computedPost.Data.AuthorTitle ?? computedPost.Data.AuthorUsername,
					Id = computedPost.Data.AuthorProfileID
				},
				Created = computedPost.Data.PostedOnUtc,
				CommentId = computedPost.Data.ID,
				IsAuthor = true
		    });

		}

	    /// <summary>
	    /// The four like and unlike calls differ only in the endpoint path sent with PUT. The id is
	    /// the payload, and the handler's result is returned unchanged.
	    /// </summary>
	    public async Task<CommandResult> LikePost(int postId, CancellationToken? cancellationToken = null)
	    {
		    var response = await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.PutAsync("ProfilePosts/LikeProfilePost", postId, cancellationToken)).ConfigureAwait(false);
			return response;
		}

	    public async Task<CommandResult> UnlikePost(int postId, CancellationToken? cancellationToken = null)
		{
			var response = await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.PutAsync("ProfilePosts/UnlikeProfilePost", postId, cancellationToken)).ConfigureAwait(false);
			
			return response;
		}

	    public async Task<CommandResult> LikePostComment(int commentId, CancellationToken? cancellationToken = null)
		{
			var response = await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.PutAsync("ProfilePosts/likeProfilePostComment", commentId, cancellationToken)).ConfigureAwait(false);

			return response;
		}

	    public async Task<CommandResult> UnlikePostComment(int commentId, CancellationToken? cancellationToken = null)
		{
			var response = await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.PutAsync("ProfilePosts/unLikeProfilePostComment", commentId, cancellationToken)).ConfigureAwait(false);

			return response;
		}


	    public async Task<CommandResult<IFeedPost>> MakePostAsync(ApiPostUpdate post, IEnumerable<AttachedImage> images, CancellationToken? cancellationToken = null)
	    {
		    var postResult = await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.MakeProfilePostAsync(post, cancellationToken)).ConfigureAwait(false);
		    // Uploads start only on success and only when postResult.Data is present.
		    if (postResult.IsSuccess && postResult.Data != null)
		    {
			    if (images?.Any() == true)
			    {
				    PostAttachments(postResult.Data.ID, images).SafeFireAndForget();
			    }
		    }

		    // With no data there is nothing to build, so the call's errors and exception are
		    // carried into a result that holds no post.
		    if (postResult.Data == null)
			    return new CommandResult<IFeedPost>(null, postResult.Errors,postResult.Exception);

		    // The body and preview fields come from the request, and the author comes from the
		    // user context. Only the id, timeline owner and creation time are taken from the
		    // server's response.
		    var newPost = new ProfilePostDto
		    {
			    IsPublic = true,

			    Author = new UserProfileSummary
				{
					ImageUrl = _userContext.ImageUrl,
					Name = _userContext.DisplayName,
					Id = _userContext.Id
				},

			    TimelineOwner = new UserProfileSummary
			    {
				    Id = postResult.Data?.TimelineOwnerID ?? -1,
				    Name = postResult.Data?.TimelineOwnerName,
			    },

			    Body = post.Content,
			    MoreBodyText = false,

			    Created = postResult.Data?.PostedOnUtc ?? DateTime.Now,
			    PostId = postResult.Data?.ID ?? -1,
			    PostType = 1,

			    IsAuthor = true,
			    IsTimelineOwner = _userContext.Id == postResult.Data?.TimelineOwnerID,


			    DisplayPreview = post.DisplayPreview,
			    PreviewUrl = post.DisplayUrl
		    };
		    return _commandHandler.FromResult<IFeedPost>(newPost);

	    }

	    private async Task<CommandResult<bool>> PostAttachments(int newPostId, IEnumerable<AttachedImage> images, CancellationToken? cancellationToken = null)
	    {
		    // A non-positive id returns a failed result with the translated PostNotExists message
		    // before any upload is attempted.
		    if (newPostId <= 0)
			    return new CommandResult<bool>(false, _localizationService.Translate("PostNotExists"), null);

		    // Select is lazy, so each upload starts when Task.WhenAll enumerates the sequence, and
		    // all uploads run at the same time.
		    var startTasks = images?.Select(image => _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.AddAttachmentToProfilePostAsync(newPostId, image, cancellationToken)));

		    var results = await Task.WhenAll(startTasks).ConfigureAwait(false);

		    // The outcome is true only when at least one upload ran and all of them succeeded. For
		    // example, three images with one failure gives false, and an empty image list also
		    // gives false.
		    var hasResults = results?.Any() == true;
		    if (hasResults)
		    { 
				//Return false if any result failed
				if (results.Any(result => result.IsSuccess != true))
				    return _commandHandler.FromResult(false);
		    }

			return _commandHandler.FromResult(hasResults);
	    }


		public async Task<CommandResult> ArchivePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null)
        {

			var cr = await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.ArchiveProfilePostAsync(postId, customerId, cancellationToken)).ConfigureAwait(false);

            return cr;
        }

        public async Task<CommandResult> ArchivePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
	        var cr = await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.ArchiveProfilePostCommentAsync(commentId, customerId, cancellationToken)).ConfigureAwait(false);

			return cr;
        }

        /// <summary>
        /// The details carry the post and its first page of comments, which
        /// ProfilePostProvider.Initialize unpacks.
        /// </summary>
        public async Task<QueryResult<ProfilePostDetailsDto>> GetPostDetailsAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
	        var cr = await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetProfilePostDetailsAsync(postId, customerId, cancellationToken)).ConfigureAwait(false);

			return cr;
        }

        public async Task<QueryResult<ProfilePostCommentCollectionDto>> GetPostCommentsAsync(int postId, int skip, int take, int? customerId = null, CancellationToken? cancellationToken = null)
        {
	        var cr = await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetProfilePostCommentsAsync(postId, skip, take, customerId, cancellationToken)).ConfigureAwait(false);

			return cr;
        }

        public async Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetPostLikesAsync(int postId, int skip, int take, int? customerId = null, CancellationToken? cancellationToken = null)
        {
	        var cr = await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetProfilePostLikesAsync(postId, skip, take, customerId, cancellationToken)).ConfigureAwait(false);

			return cr;
        }
    }
}
