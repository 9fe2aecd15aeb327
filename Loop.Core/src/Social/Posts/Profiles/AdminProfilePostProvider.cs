/*
 * Loads one post and its comments for an admin view through the admin posts service, then pages
 * older comments onto the same list. Initialize must run first, because it stores the post id and
 * customer id that LoadMoreComments reuses, and it fills Comments. A failed service result returns
 * early and leaves the earlier state unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.AdminPanel.Profiles;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Posts.Profiles
{
    public class AdminProfilePostProvider : IAdminProfilePostProvider
    {
        public const int NumberOfCommentsToTake = 10;

        private readonly IAdminProfilePostsService _profilePostsService;
        private int? _customerId;

        public AdminProfilePostProvider(IAdminProfilePostsService profilePostsService)
        {
            _profilePostsService = profilePostsService;
            Comments = new List<ProfilePostCommentDto>();
        }

        public List<ProfilePostCommentDto> Comments { get; set; }

        /// <summary>
        /// Reads the list from the end, so index 0 gives the last comment; with 3 comments, index 0
        /// maps to Comments[2] and index 2 maps to Comments[0].
        /// </summary>
        public ProfilePostCommentDto this[int index] => Comments[Comments.Count - 1 - index];

        public bool HasMoreComments { get; set; }

        public int CountOfComments => Comments?.Count ?? 0;

        public ProfilePostDto? Post { get; set; }

        public int PostId { get; set; }

        /// <summary>
        /// The post id and customer id are stored before the call, so they are set even when the
        /// call fails.
        /// </summary>
        public async Task Initialize(int postId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            PostId = postId;
            _customerId = customerId;

            var result = await _profilePostsService.GetPostDetailsAsync(postId, customerId, cancellationToken).ConfigureAwait(false);
            if (!result.IsSuccess)
            {
                return;
            }

            var resultValue = result.Data;

            Post = resultValue?.ProfilePostDto;
            // Replaces the list created in the constructor; a response with no comment collection
            // leaves an empty list.
            Comments = resultValue?.ProfilePostCommentCollectionDto?.ProfilePostCommentDtos ?? new List<ProfilePostCommentDto>();
            // A missing collection or a null flag both count as no more results.
            HasMoreComments = resultValue?.ProfilePostCommentCollectionDto?.HasMoreResults == true;
        }

        public async Task LoadMoreComments(CancellationToken? cancellationToken = null)
        {
            // The last loaded comment's id is the paging cursor, so at least one comment must be
            // loaded; an empty list makes this index -1 and throws.
            int lastCommentId = Comments[Comments.Count - 1].CommentId;

            var result = await _profilePostsService.GetPostCommentsAsync(PostId, lastCommentId, NumberOfCommentsToTake, _customerId, cancellationToken).ConfigureAwait(false);
            if (!result.IsSuccess)
            {
                return;
            }

            var resultValue = result.Data;

            // New pages are appended after the existing comments, in the order the service returns
            // them.
            Comments.AddRange(resultValue?.ProfilePostCommentDtos?.ToList() ?? new List<ProfilePostCommentDto>());
            HasMoreComments = resultValue?.HasMoreResults == true;
        }

        public Task<CommandResult> PostComment(string commentBody, IEnumerable<PostImage> images, CancellationToken? cancellationToken = null)
        {
            return Task.FromResult(new CommandResult
            {
                IsSuccess = true
            });
        }
    }
}
