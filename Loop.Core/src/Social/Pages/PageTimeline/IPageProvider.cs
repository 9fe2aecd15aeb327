/*
 * Describes a stateful holder for one page's timeline, with posts, page details and flags exposed
 * as properties. Initialize takes a page id, an optional admin-or-moderator flag and an optional
 * customer id. LoadMorePosts, the like and unlike calls and GetPageAdminMessageThread take no page
 * id, so they rely on the page given to Initialize.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages.PageTimeline
{
    public interface IPageProvider
    {
        List<UserPagePostDto> Posts { get; set; }
        string PageName { get; }
        int PageId { get; }
        string ImageUrl { get; }
        string Description { get; set; }
        bool HasMorePosts { get; }
        bool HasOtherAdmins { get; }
        int Count { get; }
        bool IsMyPage { get; }
        bool IsDefaultPage { get; }
        bool IsLikedPage { get; }
        int Followers { get; }
        IEnumerable<string> Trusts { get; }
        bool IsCustomerPage { get; set; }
        int? CreatedById { get; set; }

        /// <summary>
        /// Reads a post by position.
        /// </summary>
        UserPagePostDto this[int index] { get; }

        Task Initialize(int pageId, bool isAdminOrModerator = false, int? customerId = null,
            CancellationToken? cancellationToken = null);
        Task LoadMorePosts(CancellationToken? cancellationToken = null);
        Task UnLikePage(CancellationToken? cancellationToken = null);
        Task LikePage(CancellationToken? cancellationToken = null);

        Task<int> GetPageAdminMessageThread(CancellationToken? cancellationToken = null);

        /// <summary>
        /// Takes both a post type and a post id, so the type must be passed along with the id; it
        /// is synchronous and reports through its bool whether a post was removed.
        /// </summary>
        bool TryRemovePost(int postType, int postId);

        /// <summary>
        /// Async counterpart that reports through its bool whether the post was reloaded.
        /// </summary>
        Task<bool> TryReloadPost(int postType, int postId, CancellationToken? cancellationToken = null);
    }
}
