/*
 * Tracks, in memory, which page ids the user likes, and forwards each like or unlike to the pages
 * service. The local set is updated before the remote call, so PageIsLiked reflects the change at
 * once. The service call's result is not read, so the set keeps the change whatever the server
 * answers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace Loop.Core.Social.Pages.PageLikes
{
    public class PageLikeSetter : IPageLikeSetter
    {
        private readonly IPagesService _pagesService;
        
        public PageLikeSetter(IPagesService pagesService)
        {
            _pagesService = pagesService;
            LikedPageIds = new HashSet<int>();
        }

        public HashSet<int> LikedPageIds { get; set; }

        public bool PageIsLiked(int pageId) => LikedPageIds.Contains(pageId);

        public async Task LikePage(int pageId, CancellationToken? cancellationToken = default)
        {
            // Adding an id that is already present leaves the set unchanged, and removing an
            // absent one is also a no-op.
            LikedPageIds.Add(pageId);            
            await _pagesService.LikePageAsync(pageId, cancellationToken);
        }

        public async Task UnLikePage(int pageId, CancellationToken? cancellationToken = default)
        {
            LikedPageIds.Remove(pageId);
            await _pagesService.UnLikePageAsync(pageId, cancellationToken);
        }

        /// <summary>
        /// Replaces the set with a new one built from the given ids, and repeated ids collapse into
        /// one entry.
        /// </summary>
        public void SetLikes(IEnumerable<int> likedPageIds) => LikedPageIds = new HashSet<int>(likedPageIds);

        public void Clear() => LikedPageIds.Clear();
    }
}
