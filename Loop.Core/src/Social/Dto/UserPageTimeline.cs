/*
 * Everything shown on a page's timeline: header details, ownership, like and admin state, follower
 * count, customer names, creator ID and a batch of posts.
 */
using System.Collections.Generic;
using System.Web;

namespace Loop.Core.Social.Dto
{
    public class UserPageTimeline
    {
        public int PageId { get; set; }
        public string PageName { get; set; }
        public string ImageUrl { get; set; }
        public string Description { get; set; }
        public bool IsMyPage { get; set; }
        public bool IsDefaultPage { get; set; }
        public bool IsLikedPage { get; set; }
        public bool HasOtherAdmins { get; set; }
        public int Followers { get; set; }
        /// <summary>
        /// Holds the posts together with the batch size and starting post ID used for paging.
        /// </summary>
        public UserPagePostCollection UserPagePostCollectionDto { get; set; }
        public IEnumerable<string> CustomerNames { get; set; }
        /// <summary>
        /// Nullable, so a page can have no creator ID.
        /// </summary>
        public int? CreatedById { get; set; }
        public bool IsCustomerPage { get; set; }

    }

}
