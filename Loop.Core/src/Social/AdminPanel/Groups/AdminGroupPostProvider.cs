/*
 * Holds one group post opened in the admin panel. Initialize loads the post, its first page of
 * comments and the group summary; LoadMoreComments appends further pages; PostComment puts a newly
 * created comment at the front of the list. Reads go through the query handler and writes through
 * the command handler. Each result's IsSuccess and Data are checked before any state changes, so a
 * failed fetch leaves Post and Comments as they were. Initialize must run first, because the other
 * calls use the PostId and the Comments list that it sets.
 */
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Groups;
using Loop.Core.Social.Posts.Groups;
using Loop.Core.Users;
using System.Collections.Generic;

using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.AdminPanel.Groups
{
    public class AdminGroupPostProvider : IAdminGroupPostProvider
    {
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;
        private readonly IGroupService _groupService;
        private readonly ISocialApiClient _socialApiClient;
        private readonly INewGroupPostCommentDtoFactory _newGroupPostCommentDtoFactory;
        /// <summary>
        /// Page size for each LoadMoreComments request. The first page's size is decided by the
        /// details call, not by this constant.
        /// </summary>
        public const int NumberOfCommentsToTake = 10;

        public AdminGroupPostProvider(ISocialApiClient socialApiClient, IQueryHandler queryHandler, ICommandHandler commandHandler, INewGroupPostCommentDtoFactory newGroupPostCommentDtoFactory, IGroupService groupService)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
            _newGroupPostCommentDtoFactory = newGroupPostCommentDtoFactory;
            _groupService = groupService;
            // Starts empty so CountOfComments is 0 and the property is non-null before Initialize
            // runs.
            Comments = new List<GroupPostCommentDto>();
        }

        public List<GroupPostCommentDto> Comments { get; set; }
        public bool HasMoreComments { get; set; }
        public int CountOfComments => Comments.Count;
        /// <summary>
        /// Reads the list in reverse. With three comments, this[0] is Comments[2] and this[2] is
        /// Comments[0], so a comment inserted at position 0 by PostComment shows up at the highest
        /// index.
        /// </summary>
        public GroupPostCommentDto this[int index] => Comments[Comments.Count - 1 - index];
        public GroupPostDto Post { get; set; }

        public GroupSummary GroupSummary { get; set; }

        public int PostId { get; set; }

        public async Task Initialize(int postId, CancellationToken? cancellationToken = null)
        {
            PostId = postId;
            // PostId is stored before the request, so it changes even when the fetch fails.
            var timelineResponse = await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetGroupPostDetails(postId, cancellationToken)).ConfigureAwait(false);

            if (!timelineResponse.IsSuccess || timelineResponse.Data is null)
            {
                return;
            }
            Post = timelineResponse.Data.GroupPostDto;
            // A response with no comment collection leaves an empty list, so CountOfComments and the
            // indexer stay usable.
            Comments = timelineResponse.Data.GroupPostCommentCollectionDto?.GroupPostCommentDtos ?? new List<GroupPostCommentDto>();
            HasMoreComments = timelineResponse.Data.GroupPostCommentCollectionDto?.HasMoreResults ?? false;
            GroupSummary = timelineResponse.Data.GroupSummaryDto;
        }

        public async Task LoadMoreComments(int customerId, bool moderatorMode, CancellationToken? cancellationToken = null)
        {
            // The last comment's id is the paging cursor. This needs at least one loaded comment:
            // on an empty list Comments[-1] throws ArgumentOutOfRangeException.
            var startFromCommentId = Comments[Comments.Count - 1].CommentId;

            var commentsResponse = await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetGroupPostComments(PostId, startFromCommentId, NumberOfCommentsToTake, default(int?), cancellationToken)).ConfigureAwait(false);

            if (!commentsResponse.IsSuccess || commentsResponse.Data is null)
            {
                return;
            }
            // A page with a null comment collection adds nothing but still updates HasMoreComments
            // from the response.
            Comments.AddRange(commentsResponse.Data.GroupPostCommentDtos ?? new List<GroupPostCommentDto>());
            HasMoreComments = commentsResponse.Data.HasMoreResults;
        }

        public async Task<CommandResult> PostComment(string commentBody, int customerId, bool moderatorMode, IEnumerable<PostImage> images, CancellationToken? cancellationToken = null)
        {
            var newCommentRequest = _newGroupPostCommentDtoFactory.CreateItem(commentBody, images);

            var result = await _commandHandler.HandleRemoteCommandAsync(() => _groupService.PostCommentAsync(PostId, customerId, moderatorMode, newCommentRequest, cancellationToken)).ConfigureAwait(false);

            if (!result.IsSuccess || result.Data == null)
            {
                // Carries the handler's errors back so the caller can show why the comment was
                // rejected; local state is untouched.
                return new CommandResult(result.Errors, null) { IsSuccess = false };
            }

            // The created comment returned by the service is put at the front, and CommentCount is
            // bumped locally, so the view updates without refetching the post.
            Comments?.Insert(0, result.Data.Data);
            if (Post != null)
            {
                Post.CommentCount++;
            }

            return new CommandResult { IsSuccess = true };
        }

        /// <summary>
        /// Only calls the remote archive endpoint; Comments and Post are not changed, so the caller
        /// must refresh or remove entries itself.
        /// </summary>
        public async Task<CommandResult> ArchivePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.AdminArchiveGroupPostAsync(postId, customerId, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult> ArchivePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.AdminArchiveGroupPostCommentAsync(commentId, customerId, cancellationToken)).ConfigureAwait(false);
        }
    }
}
