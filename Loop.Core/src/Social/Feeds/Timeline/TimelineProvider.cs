/*
 * Holds the in-memory list of feed posts and keeps it in step with the timeline service.
 * Initialize loads the first page and the timeline owner. LoadMorePosts appends the next page,
 * using the last held post as the cursor. The Try methods drop or refetch posts that match a post
 * type and id. Posts, HasMorePosts and TimelineOwner are shared state that these methods overwrite
 * or mutate, and LoadMorePosts does nothing until some posts are held.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Feeds.Timeline
{
    public class TimelineProvider : ITimelineProvider
    {
        /// <summary>
        /// Page size used both for the first load and for each further page.
        /// </summary>
        public const int NumberOfPostsToFetch = 5;

        private readonly ITimelineService _timelineService;

        public TimelineProvider(
            ITimelineService timelineService)
        {
            _timelineService = timelineService;
            Posts = new System.Collections.Generic.List<IFeedPost>();
        }

        public System.Collections.Generic.List<IFeedPost> Posts { get; set; }

        /// <summary>
        /// Yields zero if Posts has been set to null.
        /// </summary>
        public int Count => Posts?.Count ?? 0;

        public IFeedPost this[int index] => Posts[index];

        public bool HasMorePosts { get; set; }

        public UserProfileSummary TimelineOwner { get; set; }

        /// <summary>
        /// Removes every held post whose RelatesTo matches the id and type. It returns false and
        /// leaves the list untouched when none match.
        /// </summary>
        public bool TryRemovePost(int postType, int postId)
        {
            var postsToRemove = Posts.Where(p => p.RelatesTo(postId, postType)).ToList();

            if (postsToRemove.Count == 0)
            {
                return false;
            }

            postsToRemove.ForEach(p => Posts.Remove(p));

            return true;
        }

        public async Task<bool> TryReloadPost(int postType, int postId,
            CancellationToken? cancellationToken = null)
        {
            var postsToUpdate = Posts.Where(p => p.RelatesTo(postId, postType)).ToList();

            if (postsToUpdate.Count == 0)
            {
                return false;
            }

            // Refetches all matching posts concurrently. Each successful result is put back into
            // its slot, found by PostId and PostType.
            var reloadedPosts = await Task.WhenAll(postsToUpdate
                    .Select(p => _timelineService.GetFeedPostAsync(p.PostType, p.PostId, cancellationToken)))
                .ConfigureAwait(false);

            var anythingChanged = false;

            foreach (var postResult in reloadedPosts)
            {
                if (!postResult.IsSuccess)
                {
                    continue;
                }

                var reloadedPost = postResult.Data;

                var originalPostIndex = Posts
                    .FindIndex(p => p.PostId == reloadedPost.PostId && p.PostType == reloadedPost.PostType);

                if (originalPostIndex < 0)
                {
                    continue;
                }

                // Crossing off each replaced post leaves postsToUpdate holding only the posts
                // whose refetch failed or had no slot, and those are removed below. For example,
                // with two matches where one reloads and one fails, the first is replaced in
                // place, the second is dropped, and true is returned.
                postsToUpdate.RemoveAt(postsToUpdate
                    .FindIndex(p => p.PostId == reloadedPost.PostId &&
                                    p.PostType == reloadedPost.PostType));

                Posts[originalPostIndex] = reloadedPost;
                anythingChanged = true;
            }

            if (postsToUpdate.Count > 0)
            {
                postsToUpdate.ForEach(p => Posts.Remove(p));
                anythingChanged = true;
            }

            return anythingChanged;
        }

        public async Task Initialize(CancellationToken? cancellationToken = null)
        {
            var result = await _timelineService
                .GetTimelineAsync(NumberOfPostsToFetch, cancellationToken)
                .ConfigureAwait(false);

            // On failure or missing data, the previous posts, flag and owner stay as they were.
            if (!result.IsSuccess || result.Data == null)
            {
                return;
            }

            var timelineData = result.Data;

            HasMorePosts = timelineData.PostsCollection.HasMoreResults;
            Posts = timelineData.PostsCollection.Posts;
            TimelineOwner = timelineData.TimelineOwner;
        }

        public async Task LoadMorePosts(CancellationToken? cancellationToken = null)
        {
            // With no posts held there is no cursor, so nothing is fetched.
            if (Count > 0)
            {
                //Take last loaded post
                var lastPost = Posts[Count - 1];

                // The last post's id and type tell the server where to continue.
                var result = await _timelineService.GetTimelinePostsAsync(NumberOfPostsToFetch,
                        lastPost.PostId, lastPost.PostType, cancellationToken)
                    .ConfigureAwait(false);

                // On failure, Posts and HasMorePosts are left unchanged.
                if (!result.IsSuccess)
                {
                    return;
                }

                var timelineData = result.Data;

                Posts.AddRange(timelineData.Posts);
                HasMorePosts = timelineData.HasMoreResults;
            }
        }
    }
}
