/*
 * Exposes the social API's page operations as async service calls. Each public method wraps one
 * ISocialApiClient call in a lambda and hands it either to the query handler, yielding a
 * QueryResult, or to the command handler, yielding a CommandResult. Because the handlers receive a
 * delegate, the API call starts only when the handler invokes it. Comment posting is the one
 * multi-step flow: the comment is created first, and its images are then uploaded in the
 * background against the new comment id. GetPostIdBasedOnPostType runs locally and only reads ids
 * from feed post objects.
 */
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Pages.PageTimeline.Factories;
using Loop.Core.Users;
using Loop.Framework.Core.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Pages
{
    public class PagesService : IPagesService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;
        /// <summary>
        /// Builds the request body for a new comment; PostCommentAsync always gives it an empty
        /// image list.
        /// </summary>
        private readonly INewUserPagePostCommentDtoFactory _userPagePostCommentDtoFactory;

        public PagesService(ISocialApiClient socialApiClient, IQueryHandler queryHandler, ICommandHandler commandHandler,
            INewUserPagePostCommentDtoFactory userPagePostCommentDtoFactory)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
            _userPagePostCommentDtoFactory = userPagePostCommentDtoFactory;
        }

        /// <summary>
        /// Skip and take are passed through unchanged for server-side paging; the category defaults
        /// to PageCategory.Default, as in the liked and suggested variants.
        /// </summary>
        public async Task<QueryResult<UserPageSummaryCollection>> GetOwnedPagesAsync(int skip, int take, PageCategory category = PageCategory.Default,
            CancellationToken? cancellationToken = null)
        {
            return await
                _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetOwnedPages(skip, take, category, cancellationToken))
                    .ConfigureAwait(false);
        }

        public async Task<QueryResult<UserPageSummaryCollection>> GetLikedPagesAsync(int skip, int take, PageCategory category = PageCategory.Default,
            CancellationToken? cancellationToken = null)
        {
            return await
                _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetLikedPages(skip, take, category, cancellationToken))
                    .ConfigureAwait(false);
        }

        /// <summary>
        /// Creating a page goes through the query handler, so the caller gets a QueryResult
        /// carrying the returned UserPageTimelineSummary rather than a plain CommandResult.
        /// </summary>
        public async Task<QueryResult<UserPageTimelineSummary>> CreatePageAsync(CreatePageDto createPageDto,
            CancellationToken? cancellationToken = null)
        {
            return await
                _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.CreatePage(createPageDto, cancellationToken))
                    .ConfigureAwait(false);
        }

        /// <summary>
        /// Uses the generic command result, so the int produced by the API call travels back as the
        /// command's data.
        /// </summary>
        public async Task<CommandResult<int>> PublishPostAsync(int pageId, NewUserPagePostDto newUserPagePostDto,
            CancellationToken? cancellationToken = null)
        {
            return await
                _commandHandler.HandleRemoteCommandAsync(
                    () => _socialApiClient.PublishPost(pageId, newUserPagePostDto, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<QueryResult<UserPageSummaryCollection>> GetSuggestedPagesAsync(int skip, int take, PageCategory category = PageCategory.Default,
            CancellationToken? cancellationToken = null)
        {
            return await
                _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetSuggestedPages(skip, take, category, cancellationToken))
                    .ConfigureAwait(false);
        }

        /// <summary>
        /// Search takes no skip or take, so whatever paging applies is left to the API.
        /// </summary>
        public async Task<QueryResult<PageSearchResult>> SearchPagesAsync(string searchTerm, PageCategory category = PageCategory.Default, CancellationToken? cancellationToken = null)
        {
            return await
                _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.SearchPages(searchTerm, category, cancellationToken))
                    .ConfigureAwait(false);
        }

        /// <summary>
        /// Like and unlike for a whole page differ only in the client method they call.
        /// </summary>
        public async Task<CommandResult> LikePageAsync(int pageId,
            CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.LikePage(pageId, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult> UnLikePageAsync(int pageId,
            CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.UnLikePage(pageId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetched as a query; the result carries a NewThreadCreationDto for the page's admins.
        /// </summary>
        public async Task<QueryResult<NewThreadCreationDto>> GetPageAdminsThreadAsync(int pageId,
            CancellationToken? cancellationToken = null)
        {
            return await
                _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPageAdminsThread(pageId, cancellationToken))
                    .ConfigureAwait(false);
        }

        /// <summary>
        /// Editing also goes through the query handler, and the bool from the API call becomes the
        /// result's data.
        /// </summary>
        public async Task<QueryResult<bool>> EditPageAsync(EditPageDto editPageDto, CancellationToken? cancellationToken = null)
        {
            return await
                _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.EditPage(editPageDto, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Likes a page post by id; no local post state is changed here.
        /// </summary>
        public async Task<CommandResult> LikePagePostAsync(int postId, CancellationToken? cancellationToken = null)
        {
            return await
                _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.LikePagePost(postId, cancellationToken)).ConfigureAwait(false);
        }
        
        public async Task<CommandResult> UnlikePagePostAsync(int postId, CancellationToken? cancellationToken = null)
        {
            return await
                _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.UnlikePagePost(postId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates the comment and returns that command's result. Any images are attached
        /// afterwards in a separate step that this method does not wait for.
        /// </summary>
        public async Task<CommandResult<UserPagePostCommentDto>> PostCommentAsync(int postId, string commentBody, IEnumerable<PostImage> images, CancellationToken? cancellationToken = null)
        {
            // Images are not sent with the comment itself; they can only be attached once the
            // server has returned the new comment's id.
            var newCommentRequest = _userPagePostCommentDtoFactory.CreateItem(commentBody, new List<PostImage>());

            var commentResult = await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.PostComment(postId, newCommentRequest, cancellationToken)).ConfigureAwait(false);

            // The images are enumerated once into a list, so the Any check and the uploads see the
            // same items; a null argument stays null and skips the upload.
            var localImages = images?.ToList();
            // Uploads start only when there is at least one image and the comment was created with
            // a positive id; for example, a successful result with CommentId 0 posts the comment
            // without attachments.
            if (localImages != null && localImages.Any() && commentResult != null && commentResult.IsSuccess && commentResult.Data is not null && commentResult.Data.CommentId > 0)
            {
                // Not awaited: the method returns as soon as the comment exists, so the returned
                // result says nothing about whether the attachments were uploaded.
                PostCommentAttachments(commentResult.Data.CommentId, localImages).SafeFireAndForget();
            }
            return commentResult;
        }

        /// <summary>
        /// Starts one upload per image at the same time and waits for all of them. It returns true
        /// only when every upload's CommandResult succeeded; with three images where one reports
        /// failure, all three still finish and the result is false. A non-positive id or an empty
        /// or null collection returns false before any request.
        /// </summary>
        private async Task<bool> PostCommentAttachments(int newCommentId, IReadOnlyCollection<PostImage> images)
        {
            if (newCommentId <= 0 || images is null || !images.Any())
            {
                return false;
            }

            var reportCommandResults = (await Task.WhenAll(images.Select(image => _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.AddAttachmentToCommentAsync(newCommentId, image)))).ConfigureAwait(false));
            return reportCommandResults?.All(x => x.IsSuccess) ?? false;
        }

        /// <summary>
        /// Reads the page's settings as a query.
        /// </summary>
        public async Task<QueryResult<PageSettings>> GetPageSettingsAsync(int pageId, CancellationToken? cancellationToken = null)
        {
            return await
                _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPageSettings(pageId, cancellationToken)).ConfigureAwait(false);
        }


        /// <summary>
        /// Returns the page's admins as UserProfileSummary items.
        /// </summary>
        public async Task<QueryResult<IEnumerable<UserProfileSummary>>> GetPageAdminsAsync(int pageId, CancellationToken? cancellationToken = null)
        {
            return await
                _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPageAdmins(pageId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Archiving and deleting are separate commands against different client methods.
        /// </summary>
        public async Task<CommandResult> ArchivePageAsync(int pageId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.ArchivePage(pageId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Skip and take page through the users who liked the page, and startWith is forwarded to
        /// the API unchanged.
        /// </summary>
        public async Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetWhoLikedPageAsync(int pageId, int skip, int take, string startWith = "",
            CancellationToken? cancellationToken = null)
        {
            return await
                _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetWhoLikedPage(pageId, skip, take, startWith, cancellationToken))
                    .ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike PagePostCommentLikesService, these two send only the comment id and change no
        /// local DTO state.
        /// </summary>
        public async Task<CommandResult> LikePagePostCommentAsync(int commentId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.LikePagePostComment(commentId, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult> UnlikePagePostCommentAsync(int commentId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.UnlikePagePostComment(commentId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Sent as a command for the given page id.
        /// </summary>
        public async Task<CommandResult> IgnorePageSuggestionsAsync(int pageId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.IgnorePageSuggestions(pageId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Images and files are paged with skip and take and ordered by the given SortOption.
        /// </summary>
        public async Task<QueryResult<List<PostedImage>>> GetPageImagesAsync(int pageId, int skip, int take, SortOption sortOption, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPageImages(pageId, skip, take, sortOption, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<QueryResult<List<PostedFile>>> GetPageFilesAsync(int pageId, int skip, int take, SortOption sortOption, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPageFiles(pageId, skip, take, sortOption, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// The time range enum is sent as its underlying int value.
        /// </summary>
        public async Task<QueryResult<IEnumerable<Insight>>> GetPageInsightsAsync(int pageId, InsightsTimeRange range, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPageInsights(pageId, (int)range, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Deleting is a command for the given page id.
        /// </summary>
        public async Task<CommandResult> DeletePageAsync(int pageId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.DeletePageAsync(pageId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the id of the page that a feed post belongs to. For a UserPagePostDto the id is
        /// read from the post itself; for the three friend and like activity types it is read from
        /// the wrapped Post. Any other type, including null, matches no case and yields 0.
        /// </summary>
        public int GetPostIdBasedOnPostType(IFeedPost feedPost)
        {
            var pageId = 0;
            switch (feedPost)
            {
                case UserPagePostDto post:
                    pageId = post.UserPage.PageId;
                    break;
                case PageLikedByFriendsPostDto pageLikedByFriendsPostDto:
                    pageId = pageLikedByFriendsPostDto.Post.UserPage.PageId;
                    break;
                case FriendCommentedPagePostDto friendCommentedPagePostDto:
                    pageId = friendCommentedPagePostDto.Post.UserPage.PageId;
                    break;
                case FriendLikedPagePostDto friendLikedPagePostDto:
                    pageId = friendLikedPagePostDto.Post.UserPage.PageId;
                    break;
            }

            return pageId;
        }
    }
}
