/*
 * Holds the state of one page post being viewed. Initialize loads the post, its first comments,
 * the page summary and the ownership flag in one request. After that, LoadMoreComments appends
 * further comments, and PostComment inserts the viewer's new comment at the front. Initialize must
 * run first, because both later calls read PostId and LoadMoreComments reads the last loaded
 * comment. A failed result returns early and leaves the loaded state as it was.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Posts;
using Loop.Core.Social.Posts.Pages;
using Loop.Core.Users;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Pages.PageTimeline
{
    public class PagePostProvider : IPagePostProvider, IPostProvider
    {
        private int _customerId;
        private readonly IPagePostsService _pagePostsService;
        private readonly IPagesService _pagesService;
        private readonly IUserContext _userContext;

        /// <summary>
        /// Page size sent with every LoadMoreComments request.
        /// </summary>
        public const int NumberOfCommentsToTake = 10;

        public List<UserPagePostCommentDto> Comments { get; set; }

        public PagePostProvider(IPagePostsService pagePostsService, IPagesService pagesService, IUserContext userContext)
        {
            _pagePostsService = pagePostsService;
            _pagesService = pagesService;
            _userContext = userContext;
            Comments = new List<UserPagePostCommentDto>();
        }

        public int PostId { get; set; }

        public bool IsMyPage { get; set; }

        public bool HasMoreComments { get; set; }

        public int CountOfComments => Comments.Count;

        public UserPagePostDto Post { get; set; }

        public UserPageSummary PageSummary { get; set; }

        /// <summary>
        /// Reads Comments back to front: with three comments, index 0 returns Comments[2] and index
        /// 2 returns Comments[0].
        /// </summary>
        public UserPagePostCommentDto this[int index] => Comments[Comments.Count - 1 - index];

        public async Task Initialize(int postId, int customerId, bool moderatorMode, CancellationToken? cancellationToken = null)
        {
            // Both ids are stored before the request, so PostId is updated even when the request
            // fails and the rest of the state is kept.
            _customerId = customerId;
            PostId = postId;
            var result = await _pagePostsService.GetPostDetailsAsync(postId, _customerId, moderatorMode, cancellationToken).ConfigureAwait(false);
            if (!result.IsSuccess)
            {
                return;
            }
            var data = result.Data;
            Post = data?.UserPagePostDto;
            // A response with no comment collection leaves an empty list, so CountOfComments and
            // LoadMoreComments stay usable.
            Comments = data?.UserPagePostCommentCollectionDto?.UserPagePostCommentDtos ?? new List<UserPagePostCommentDto>();
            // Compared with true because the lookup is nullable: a missing collection counts as
            // having no more comments.
            HasMoreComments = data?.UserPagePostCommentCollectionDto?.HasMoreResults == true;
            PageSummary = data?.PageSummaryDto;
            IsMyPage = data?.IsMyPage ?? false;
        }

        public async Task LoadMoreComments(int customerId, bool moderatorMode, CancellationToken? cancellationToken = null)
        {
            // The id of the last comment in the list is the paging cursor, so Comments must hold
            // at least one entry before this is called.
            var lastCommentId = Comments[Comments.Count - 1].CommentId;

            var result = await _pagePostsService.GetPostCommentsAsync(PostId, lastCommentId, NumberOfCommentsToTake,
                    customerId, moderatorMode, cancellationToken)
                .ConfigureAwait(false);

            if (!result.IsSuccess)
            {
                return;
            }

            var newCommentResults = result.Data;
            // A null page of results appends nothing and marks the comments as exhausted.
            Comments.AddRange(newCommentResults?.UserPagePostCommentDtos ?? new List<UserPagePostCommentDto>());
            HasMoreComments = newCommentResults?.HasMoreResults ?? false;
        }

        public async Task<CommandResult> PostComment(string commentBody, IEnumerable<PostImage> images, CancellationToken? cancellationToken = null)
        {
            var commentResult = await _pagesService.PostCommentAsync(PostId, commentBody, images, cancellationToken).ConfigureAwait(false);

            // A null result, a failed one or one with no comment data all become a failed
            // CommandResult, carrying the errors when a result exists.
            if (commentResult == null || !commentResult.IsSuccess || commentResult.Data == null)
            {
                return new CommandResult(commentResult?.Errors, null) { IsSuccess = false };
            }

            var newUserPagePostCommentDto = commentResult.Data;
            if (newUserPagePostCommentDto != null)
            {
                // The author is filled from the current user context before the comment joins the
                // list.
                newUserPagePostCommentDto.Author = new UserProfileSummary
                {
                    ImageUrl = _userContext.ImageUrl, Name = _userContext.DisplayName, Id = _userContext.Id
                };
                // The new comment goes to index 0 of Comments, which the reversed indexer exposes
                // as its last item; the post's comment count rises by one when a post is loaded.
                Comments?.Insert(0, commentResult.Data);
                if (Post != null)
                {
                    Post.CommentCount++;
                }
            }

            return new CommandResult {IsSuccess = true};
        }
    }
}
