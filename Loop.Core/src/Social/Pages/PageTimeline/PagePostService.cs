/*
 * Publishes a post to a page timeline. Once the server returns the new post id, the service
 * uploads the post's images as separate attachments. The body goes through
 * INewUserPagePostDtoFactory without images, and the remote call runs inside the command handler.
 * On success, a UserPagePostDto is built locally from the request and returned to the caller with
 * no further fetch. EditPostAsync and TogglePagePostCommentingAsync are single command-handler
 * wrappers around the API client.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Pages.PageTimeline.Factories;
using Loop.Core.Social.Posts;
using Loop.Framework.Core.Extensions;

namespace Loop.Core.Social.Pages.PageTimeline
{
    public class PagePostService : IPagePostService
    {
        private readonly INewUserPagePostDtoFactory _newUserPagePostDtoFactory;
        private readonly ISocialApiClient _socialApiClient;
        private readonly ICommandHandler _commandHandler;
        private readonly Abstractions.ILocalizationService _localizationService;

        public PagePostService(INewUserPagePostDtoFactory newUserPagePostDtoFactory, ISocialApiClient socialApiClient,
            ICommandHandler commandHandler, Abstractions.ILocalizationService localizationService)
        {
            _newUserPagePostDtoFactory = newUserPagePostDtoFactory;
            _socialApiClient = socialApiClient;
            _commandHandler = commandHandler;
            _localizationService = localizationService;
        }

        public async Task<CommandResult<IFeedPost>> PublishPostAsync(CreatePost post,
            CancellationToken? cancellationToken = default)
        {
            var pagePost = _newUserPagePostDtoFactory.CreateItem(post);
            var result = await _commandHandler.HandleRemoteCommandAsync(
                () => _socialApiClient.PublishPost(post.TimelineId, pagePost, cancellationToken)).ConfigureAwait(false);
            // Uploads start only after a successful publish and only when there is at least one
            // image. The task is handed to SafeFireAndForget instead of being awaited, so the
            // returned result never reflects the upload outcome.
            if (result.IsSuccess)
                if (post.PostImages?.Any() == true)
                    PostAttachments(result.Data, post.PostImages).SafeFireAndForget();

            // On failure the errors and exception are carried over into a result whose data is
            // null.
            if (!result.IsSuccess)
                return new CommandResult<IFeedPost>(null, result.Errors, result.Exception);

            // The item is built only after a successful publish; PostId holds the new post id.
            var postToAdd = new UserPagePostDto
            {
                Body = post.Text,
                MoreBodyText = false,
                Created = System.DateTime.Now,
                PostId = result.Data,
                IsAuthor = true,
                IsPublic = true,
                DisplayPreview = post.DisplayPreview,
                PreviewUrl = post.PreviewUrl,
                UserPage = new UserPageDetailsDto(),
                IsCustomerPage = false
            };
            // The locally built item is wrapped as a successful result.
            return _commandHandler.FromResult((IFeedPost)postToAdd);
        }

        private async Task<CommandResult<bool>> PostAttachments(int newPostId,
            System.Collections.Generic.IEnumerable<PostImage> images, CancellationToken? cancellationToken = default)
        {
            // A non-positive id counts as a missing post. No upload is attempted, and the failed
            // result carries the translated PostNotExists message.
            if (newPostId <= 0)
                return new CommandResult<bool>(false, _localizationService.Translate("PostNotExists"), null);

            // Select is lazy, so the uploads start when Task.WhenAll enumerates it. There is one
            // upload per image, and none waits for another.
            var attachmentUploads = images.Select(image => _commandHandler.HandleRemoteCommandAsync(
                () => _socialApiClient.AddAttachmentToPostAsync(newPostId, image, cancellationToken)));

            var allUploads = await Task.WhenAll(attachmentUploads).ConfigureAwait(false);
            // True only when every upload succeeded; a single failure makes the whole result
            // false.
            var result = allUploads?.All(b => b.IsSuccess)  == true;

            return _commandHandler.FromResult(result);
        }

        public async Task<CommandResult> EditPostAsync(int postId, string body, CancellationToken? cancellationToken = default)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.EditPostAsync(postId, body, cancellationToken)).ConfigureAwait(false);
        }
        public async Task<CommandResult> TogglePagePostCommentingAsync(ToggleCommentingDto toggleCommentingDto, CancellationToken? cancellationToken = default)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.TogglePagePostCommentingAsync(toggleCommentingDto)).ConfigureAwait(false);
        }
    }
}
