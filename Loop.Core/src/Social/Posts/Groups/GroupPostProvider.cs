/*
 * Holds one group post with its comments for display, and lets the viewer load more comments, post
 * a new one, or archive the post or a comment. Initialize must run first: it stores the post id
 * that LoadMoreComments and PostComment use, and fills Post, Comments, HasMoreComments and
 * GroupSummary. LoadMoreComments appends at the end of the list, starting from the last comment's
 * id, while PostComment inserts at the front. The indexer reads from the end, so index 0 is the
 * last element of Comments.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Groups;
using Loop.Core.Users;

namespace Loop.Core.Social.Posts.Groups
{
    public class GroupPostProvider : IGroupPostProvider
    {
        /// <summary>
        /// Batch size sent with each LoadMoreComments request.
        /// </summary>
        public const int NumberOfCommentsToTake = 10;

        private readonly IGroupService _groupService;
        private readonly IGroupPostsService _groupPostsService;
        private readonly INewGroupPostCommentDtoFactory _newGroupPostCommentDtoFactory;
        private readonly ILocalizationService _localizationService;
        private readonly IUserContext _userContext;

        public GroupPostProvider(IGroupPostsService groupPostsService, IGroupService groupService, INewGroupPostCommentDtoFactory newGroupPostCommentDtoFactory,
            ILocalizationService localizationService, IUserContext userContext)
        {
            _groupPostsService = groupPostsService;
            _groupService = groupService;
            _newGroupPostCommentDtoFactory = newGroupPostCommentDtoFactory;
            _localizationService = localizationService;
            _userContext = userContext;

            Comments = new List<GroupPostCommentDto>();
        }
        
        public List<GroupPostCommentDto> Comments { get; set; }
        public bool HasMoreComments {get; set; }
        public int CountOfComments => Comments.Count;

        /// <summary>
        /// Reverses the list order: with five comments, index 0 returns Comments[4] and index 4
        /// returns Comments[0].
        /// </summary>
        public GroupPostCommentDto this[int index] => Comments[Comments.Count - 1 - index];
        public GroupPostDto Post { get; set; }
        public GroupSummary GroupSummary { get; set; }
        public int PostId { get; set; }

        public async Task Initialize(int postId, CancellationToken? cancellationToken = null)
        {
            PostId = postId;
            // On a failed result or null data, every property except PostId keeps its earlier
            // value.
            var groupPostDetailsResult = await _groupPostsService.GetGroupPostDetailsAsync(postId, cancellationToken).ConfigureAwait(false);
        if (groupPostDetailsResult.IsSuccess)
        {
            var data = groupPostDetailsResult.Data;
            if (data != null)
            {
                Post = data.GroupPostDto;
                // A response with no comment collection leaves an empty list, so CountOfComments
                // and the indexer stay usable.
                Comments = data.GroupPostCommentCollectionDto?.GroupPostCommentDtos ?? new List<GroupPostCommentDto>();
                // A missing collection also means no further loading is offered.
                HasMoreComments = data.GroupPostCommentCollectionDto?.HasMoreResults ?? false;
                GroupSummary = data.GroupSummaryDto;
            }
        }
        }

        public async Task LoadMoreComments(int customerId, bool moderatorMode, CancellationToken? cancellationToken = null)
        {
            // Uses the id of the last comment as the point to continue from. With an empty list,
            // Comments[-1] throws, so at least one comment must be loaded.
            var commentId = Comments[Comments.Count - 1].CommentId;
            var getGroupPostCommentsResult = await _groupPostsService.GetGroupPostCommentsAsync(PostId, commentId, NumberOfCommentsToTake, customerId, moderatorMode, cancellationToken).ConfigureAwait(false);
            if (getGroupPostCommentsResult.IsSuccess)
            {
                var data = getGroupPostCommentsResult.Data;
                if (data != null)
                {
                    // A null batch adds nothing, but the flag below still takes the response's
                    // HasMoreResults.
                    Comments.AddRange(data.GroupPostCommentDtos ?? new List<GroupPostCommentDto>());
                    HasMoreComments = data?.HasMoreResults ?? false;
                }
            }
        }
        
        public async Task<CommandResult> PostComment(string commentBody, int customerId, bool moderatorMode, IEnumerable<PostImage> images, CancellationToken? cancellationToken = null)
        {
            var newCommentDto = _newGroupPostCommentDtoFactory.CreateItem(commentBody, images);

            var postCommentResult = await _groupService.PostCommentAsync(PostId, customerId, moderatorMode, newCommentDto, cancellationToken).ConfigureAwait(false);
            // Any failure, including a null result, returns an unsuccessful CommandResult carrying
            // the errors that came back, if any, and leaves Comments and the post's count
            // untouched.
            if (postCommentResult == null || !postCommentResult.IsSuccess || postCommentResult.Data == null)
                return new CommandResult(postCommentResult?.Errors, null) { IsSuccess = false };

            // The comment returned by the service gets its author from the current user context
            // before it is added to the list.
            postCommentResult.Data.Author = new UserProfileSummary
            {
                ImageUrl = _userContext.ImageUrl,
                Name = _userContext.DisplayName,
                Id = _userContext.Id
            };
            
            // Index 0 is the last position seen through the indexer.
            Comments?.Insert(0, postCommentResult.Data);

            // Only this method raises CommentCount; LoadMoreComments does not change it.
            if (Post != null)
                Post.CommentCount++;

            return new CommandResult{IsSuccess = true};
        }

        /// <summary>
        /// Both archive calls only forward to the posts service and remove nothing from Post or
        /// Comments.
        /// </summary>
        public async Task<CommandResult> ArchivePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            return await _groupPostsService.ArchivePostAsync(postId, customerId, cancellationToken).ConfigureAwait(false);
        }

        public async Task<CommandResult> ArchivePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            return await _groupPostsService.ArchivePostCommentAsync(commentId, customerId, cancellationToken).ConfigureAwait(false);
        }
    }
}
