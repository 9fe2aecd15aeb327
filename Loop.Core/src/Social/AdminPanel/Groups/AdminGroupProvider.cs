/*
 * Holds the admin view of one group's timeline. Initialize resets all state and loads the first
 * page of posts with the group summary and current member. LoadMorePosts appends further pages
 * using the last post's id as a cursor. TryRemovePost and TryReloadPost keep the local list in
 * step when a single post changes. Every method relies on the Posts list and GroupId that
 * Initialize sets: before it runs, Posts is null, so Count reports 0 while the other methods
 * throw.
 */
using Loop.Core.Http;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Groups;
using Loop.Core.Users;
using Loop.Core.RequestHandlers;
using System.Threading.Tasks;
using System.Threading;
using System.Linq;
using System.Collections.Generic;

namespace Loop.Core.Social.AdminPanel.Groups
{
    public class AdminGroupProvider : IAdminGroupProvider
    {
        /// <summary>
        /// Public field set by Initialize and reused by LoadMorePosts to address the same group.
        /// </summary>
        public int GroupId;
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;
        /// <summary>
        /// Page size for both the first timeline load and each further page.
        /// </summary>
        public const int NumberOfPostsToFetch = 20;

        public AdminGroupProvider(ISocialApiClient socialApiClient, IQueryHandler queryHandler)
        {
            _queryHandler = queryHandler;
            _socialApiClient = socialApiClient;
        }

        public GroupSummary GroupSummary { get; set; }
        public bool HasMorePosts { get; set; }
        public int Count => Posts?.Count ?? 0;

        public List<GroupPostDto> Posts { get; set; }
        public GroupPostDto this[int index] => Posts[index];
        public UserProfileSummary CurrentMember { get; set; }
        public async Task<bool> Initialize(int groupId, CancellationToken? cancellationToken = default)
        {
            GroupId = groupId;
            // State is cleared before the request, so a failed call returns false with an empty
            // list rather than leaving posts from a previously loaded group.
            Posts = new List<GroupPostDto>();
            HasMorePosts = false;
            GroupSummary = null;
            CurrentMember = null;
            var isSuccess = false;
            var timelineResponse = await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetGroupTimeline(groupId, NumberOfPostsToFetch, default(int?), cancellationToken)).ConfigureAwait(false);
            if (timelineResponse.IsSuccess && timelineResponse.Data != null)
            {
                HasMorePosts = timelineResponse.Data.GroupPostsCollectionDto.HasMoreResults;
                Posts = timelineResponse.Data.GroupPostsCollectionDto.Posts;
                GroupSummary = timelineResponse.Data.GroupSummary;
                CurrentMember = timelineResponse.Data.CurrentMember;
                isSuccess = true;
            }
            return isSuccess;
        }

        public async Task LoadMorePosts(CancellationToken? cancellationToken = null)
        {
            // The last post's id is the cursor for the next page. An empty list makes Posts[-1]
            // throw ArgumentOutOfRangeException, so callers should check HasMorePosts and Count
            // first.
            var oldestPost = Posts[Count - 1];

            var groupPostCollection = await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetGroupTimelinePosts(GroupId, NumberOfPostsToFetch, oldestPost.PostId, default(int?), cancellationToken)).ConfigureAwait(false);
            if (groupPostCollection.IsSuccess && groupPostCollection.Data != null)
            {
                Posts.AddRange(groupPostCollection.Data.Posts);
                HasMorePosts = groupPostCollection.Data.HasMoreResults;
            }
        }

        public bool TryRemovePost(int postType, int postId)
        {
            // Only group posts belong in this list; any other post type returns false without
            // touching it.
            if (postType != (int)PostType.GroupPost)
            {
                return false;
            }
            // Only the first post with this id is removed.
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
            if(postType != (int)PostType.GroupPost)
            {
                return false;
            }
            // Avoids a remote request for a post that is not in the local list.
            if(Posts.All(p => p.PostId != postId))
            {
                return false;
            }
            //Requery the post
            var newPostResult = await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.AdminGetGroupTimelinePost(postId, default(int?), cancellationToken)).ConfigureAwait(false);
            // The index is looked up after the await, so a post removed while the request was
            // pending gives false instead of writing to a stale position.
            var index = Posts.FindIndex(p => p.PostId == postId);
            if(index < 0)
            {
                return false;
            }
            //Update post if successful
            if(newPostResult.IsSuccess && newPostResult.Data != null)
            {
                Posts[index] = newPostResult.Data;
                return true;
            }
            // A failed reload with null Data drops the post. A failure that still carries Data
            // leaves it in place. Both return false, and so does a success with null Data, which
            // also removes the post.
            if(newPostResult.Data == null)
            {
                Posts.RemoveAt(index);
            }
            return false;
        }
    }
}
