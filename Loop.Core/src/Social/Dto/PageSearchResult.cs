/*
 * Page search results split into pages suggested to the user, pages they own and pages they like.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class PageSearchResult
    {
        public IEnumerable<UserPageSummary> SuggestedPages { get; set; }
        public IEnumerable<UserPageSummary> OwnedPages { get; set; }
        public IEnumerable<UserPageSummary> LikedPages { get; set; }
    }
}
