/*
 * Holds one group's timeline in memory. Initialize loads the group summary, the current member and
 * a first page of posts through the timeline service. LoadMorePosts then appends later pages,
 * using the last loaded post as the cursor. TryRemovePost and TryReloadPost edit that same Posts
 * list in place, and only for text posts. Initialize must run before the other methods, because it
 * sets GroupId and gives Posts a list. HasMorePosts tells callers whether another LoadMorePosts
 * call can return anything.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Groups
{
    public class GroupProvider:IGroupProvider
    {
        private readonly IGroupTimelineService _groupTimelineService;
        /// <summary>
        /// Page size for both the first load and each later page.
        /// </summary>
        public const int NumberOfPostsToFetch = 20;
        /// <summary>
        /// Set by Initialize and read by LoadMorePosts so that later pages come from the same
        /// group.
        /// </summary>
        public int GroupId;

        public GroupProvider(IGroupTimelineService groupTimelineService)
        {
            _groupTimelineService = groupTimelineService;
        }

        public GroupSummary GroupSummary { get; set; }

        public bool HasMorePosts { get; set; }

        /// <summary>
        /// Zero while Posts is still null, before Initialize has run.
        /// </summary>
        public int Count => Posts?.Count?? 0;
        public List<GroupPostDto> Posts { get; set; }

        public GroupPostDto this[int index] => Posts[index];
        public UserProfileSummary CurrentMember { get; set; }

        public async Task<bool> Initialize(int groupId, CancellationToken? cancellationToken = null)
        {
            // State is cleared before the request, so a failed or empty response leaves an empty
            // post list, no summary, no member and HasMorePosts false, instead of data from an
            // earlier group.
            GroupId = groupId;
            Posts = new List<GroupPostDto>();
            HasMorePosts = false;
            GroupSummary = null;
            CurrentMember = null;
            bool isSuccess = false;
            var getGroupResult = await _groupTimelineService.GetGroupTimelineAsync(groupId, NumberOfPostsToFetch, null, cancellationToken).ConfigureAwait(false);
            if (getGroupResult.IsSuccess)
            {
                var groupTimeLineDto = getGroupResult.Data;
                if (groupTimeLineDto != null)
                {
                    HasMorePosts = groupTimeLineDto.GroupPostsCollectionDto.HasMoreResults;
                    // Posts becomes the list taken from the response, so later appends and
                    // removals change that list.
                    Posts = groupTimeLineDto.GroupPostsCollectionDto.Posts;
                    GroupSummary = groupTimeLineDto.GroupSummary;
                    CurrentMember = groupTimeLineDto.CurrentMember;
                    isSuccess = true;
                }
            }

          return isSuccess;
        }

        public async Task LoadMorePosts(CancellationToken? cancellationToken = null)
        {
            // Needs at least one loaded post: the last post's PostId is the cursor for the next
            // page, and with Count 0 the index would be -1.
            var lastPost = Posts[Count -1];
            var getPostsResult = await _groupTimelineService.GetGroupTimelinePostsAsync(GroupId, NumberOfPostsToFetch, lastPost.PostId, null, cancellationToken).ConfigureAwait(false);
            if (getPostsResult.IsSuccess)
            {
                var groupPostsCollectionDto = getPostsResult.Data;
                if (groupPostsCollectionDto != null)
                {
                    // New posts go after the existing ones, keeping the order in which the pages
                    // arrived.
                    Posts.AddRange(groupPostsCollectionDto.Posts);
                    HasMorePosts = groupPostsCollectionDto.HasMoreResults;
                }
            }
        }

        public bool TryRemovePost(int postType, int postId)
        {
            // Only text posts are kept in this list, so any other type is reported as not removed.
            if (postType != (int)FeedObjectType.TextPost)
            {
                return false;
            }
            var post = Posts.FirstOrDefault(p => p.PostId == postId);
            if (post == null)
            {
               return false;
            }

            Posts.Remove(post);
            return true;
        }

        public async Task<bool> TryReloadPost(int postType, int postId, CancellationToken? cancellationToken = null)
        {
            // Checked before the request, so no call is made for a post this list never held.
            if (postType != (int)FeedObjectType.TextPost || Posts.All(p => p.PostId != postId))
            {
                return false;
            }
            var reloadPostResult = await _groupTimelineService.GetGroupTimelinePostAsync(postId, null, cancellationToken).ConfigureAwait(false);
            // The index is looked up after the await because the list may have changed while the
            // request ran, for example through TryRemovePost; a post that is gone by then yields
            // false.
            var postIndex = Posts.FindIndex(p => p.PostId == postId);
            if (postIndex < 0)
            {
                return false;
            }
            if (reloadPostResult.IsSuccess)
            {
                var post = reloadPostResult.Data;
                if (post != null)
                {
                    // The reloaded post replaces the old one at the same position.
                    Posts[postIndex] = post;
                    return true;
                }
            }

            //If we don't have data here it could mean that the post is no longer available. We should then remove it from the collection.
            if (reloadPostResult.Data == null)
            {
                // Runs whenever Data is null, whether or not the result reported success.
                Posts.RemoveAt(postIndex);
            }

            return false;
        }

    }
}
