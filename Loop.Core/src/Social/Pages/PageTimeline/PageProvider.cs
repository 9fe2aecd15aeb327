/*
 * Holds the state of one page timeline: the page details, the loaded posts and the liked flag.
 * Initialize must run first. It loads the header and the first batch of posts through either the
 * admin or the regular timeline service and copies them into the properties. LoadMorePosts then
 * pages onward from the last loaded post. TryRemovePost and TryReloadPost keep the in-memory list
 * in step with changes to single posts. Like and unlike go through IPageLikeSetter, which also
 * records the page id in its own set.
 */
using Loop.Core.Social.AdminPanel.Pages;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Pages.PageLikes;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Pages.PageTimeline
{
    public class PageProvider : IPageProvider
    {
        public PageProvider(IPageTimelineService pageTimelineService, IAdminPageTimelineService adminPageTimelineService, IPageLikeSetter pageLikeSetter, IPagesService pagesService)
        {
            _pageTimelineService = pageTimelineService;
            _adminPageTimelineService = adminPageTimelineService;
            _pageLikeSetter = pageLikeSetter;
            _pagesService = pagesService;
            // Starts empty, so Count reads 0 before Initialize runs.
            Posts = new List<UserPagePostDto>();
        }

        /// <summary>
        /// Used both for the first load and for each LoadMorePosts batch.
        /// </summary>
        private const int NumberOfPostsToFetch = 20;
        private readonly IPageTimelineService _pageTimelineService;
        private readonly IAdminPageTimelineService _adminPageTimelineService;
        private readonly IPageLikeSetter _pageLikeSetter;
        private readonly IPagesService _pagesService;
        public string PageName { get; set; }
        public string ImageUrl { get; set; }
        public string Description { get; set; }

        public int PageId { get; set; }
        public bool IsMyPage { get; set; }
        public bool IsLikedPage { get; set; }
        public bool HasOtherAdmins { get; set; }

        public List<UserPagePostDto> Posts { get; set; }

        public bool HasMorePosts { get; set; }
        public int Count => Posts.Count;

        public int Followers { get; set; }

        public bool IsCustomerPage { get; set; }
        public bool IsDefaultPage { get; set; }
        public int? CreatedById { get; set; }
        public IEnumerable<string> Trusts { get; set; }

        public UserPagePostDto this[int index] => Posts[index];

        public async Task UnLikePage(CancellationToken? cancellationToken = default)
        {
            await _pageLikeSetter.UnLikePage(PageId, cancellationToken).ConfigureAwait(false);
            // The flag is set only after the like setter's call completes. If that call throws,
            // IsLikedPage keeps its old value.
            IsLikedPage = false;
        }

        public async Task LikePage(CancellationToken? cancellationToken = default)
        {
            await _pageLikeSetter.LikePage(PageId, cancellationToken).ConfigureAwait(false);
            IsLikedPage = true;
        }

        public async Task<int> GetPageAdminMessageThread(CancellationToken? cancellationToken = default)
        {
            var result =  await _pagesService.GetPageAdminsThreadAsync(PageId, cancellationToken).ConfigureAwait(false);
            // A failed query returns -1, the same marker used for a page that failed to load.
            if (!result.IsSuccess || result.Data == null)
            {
                return -1;
            }
            return result.Data.ThreadId;
        }

        public bool TryRemovePost(int postType, int postId)
        {
            // Only post type 2 is handled here. Any other type returns false and leaves Posts
            // untouched.
            if (postType != 2)
            {
                return false;
            }
            // Removes only the first post with a matching id, and returns false when no such post
            // is loaded.
            var postToRemove = Posts.FirstOrDefault(p => p.PostId == postId);
            if (postToRemove == null)
            {
                return false;
            }
            Posts.Remove(postToRemove);
            return true;
        }

        public async Task<bool> TryReloadPost(int postType, int postId, CancellationToken? cancellationToken = default)
        {
            if (postType != 2)
            {
                return false;
            }

            // Checked before the network call, so posts not in this list are never fetched.
            var postAlreadyInLoadedPosts = Posts.Any(p => p.PostId == postId);
            if (!postAlreadyInLoadedPosts)
            {
                return false;
            }
            var result = await _pageTimelineService.GetPageTimelinePostAsync(postId, cancellationToken: cancellationToken).ConfigureAwait(false);

            if (!result.IsSuccess)
            {
                return false;
            }

            var post = result.Data;
            // The index is looked up again after the await, because Posts may have changed while
            // the request ran. A post that is gone by then gives false.
            var existingPostIndex = Posts.FindIndex(p => p.PostId == postId);
            if (existingPostIndex < 0)
            {
                return false;
            }

            // A successful reply with no post removes the local copy. Otherwise the fresh post
            // replaces it at the same position, so the list order is kept.
            if (post == null)
            {
                Posts.RemoveAt(existingPostIndex);
            }
            else
            {
                Posts[existingPostIndex] = post;
            }

            return true;
        }

        public async Task Initialize(int pageId, bool isAdminOrModerator = false, int? customerId = null, CancellationToken? cancellationToken = default)
        {
            // Admins and moderators load through the admin timeline service. Both paths request
            // NumberOfPostsToFetch posts for the same page and customer.
            var result = isAdminOrModerator ?
                await _adminPageTimelineService.GetPageTimelineAsync(pageId, customerId, NumberOfPostsToFetch, cancellationToken).ConfigureAwait(false) :
                await _pageTimelineService.GetPageTimelineAsync(pageId, customerId, NumberOfPostsToFetch, cancellationToken).ConfigureAwait(false);
            if (!result.IsSuccess)
            {
                // Failure sets PageId to -1 and PageName to empty. The other properties, Posts
                // included, keep their previous values.
                PageId = -1;
                PageName = string.Empty;
                return;
            }

            var userPage = result.Data;
            PageName = userPage.PageName;
            // Posts now refers to the list inside the response, so later AddRange and Remove calls
            // change that list.
            Posts = userPage.UserPagePostCollectionDto.Posts;
            ImageUrl = userPage.ImageUrl;
            Description = userPage.Description;
            PageId = pageId;
            IsLikedPage = userPage.IsLikedPage;
            IsMyPage = userPage.IsMyPage;
            HasMorePosts = userPage.UserPagePostCollectionDto.HasMoreResults;
            HasOtherAdmins = userPage.HasOtherAdmins;
            Followers = userPage.Followers;
            // A null CustomerNames becomes an empty list, so Trusts is never null after a
            // successful load.
            Trusts = userPage.CustomerNames == null ? new List<string>() : userPage.CustomerNames.ToList();
            IsCustomerPage = userPage.IsCustomerPage;
            IsDefaultPage = userPage.IsDefaultPage;
            CreatedById = userPage.CreatedById;
        }

        public async Task LoadMorePosts(CancellationToken? cancellationToken = default)
        {
            // Cursor paging: the id of the last loaded post is where the next batch starts. Posts
            // must hold at least one post, or this index throws.
            var lastPostId = Posts[Posts.Count - 1].PostId;
            var result = await _pageTimelineService.GetPageTimelinePostsAsync(PageId, lastPostId, NumberOfPostsToFetch,
                cancellationToken: cancellationToken).ConfigureAwait(false);
            if (!result.IsSuccess) return;
            var userPage = result.Data;
            // New posts are appended without a duplicate check. On failure, Posts and HasMorePosts
            // stay as they were.
            Posts.AddRange(userPage.Posts);
            HasMorePosts = userPage.HasMoreResults;
        }
    }
}
