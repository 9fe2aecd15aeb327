/*
 * Declares like state per page id: PageIsLiked answers synchronously, LikePage and UnLikePage
 * change a like asynchronously, SetLikes seeds the state from a sequence of ids, and Clear empties
 * it.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Pages.PageLikes
{
    public interface IPageLikeSetter
    {
        bool PageIsLiked(int pageId);
        Task LikePage(int pageId, CancellationToken? cancellationToken = null);
        Task UnLikePage(int pageId, CancellationToken? cancellationToken = null);
        void SetLikes(IEnumerable<int> likedPageId);
        void Clear();
    }
}
