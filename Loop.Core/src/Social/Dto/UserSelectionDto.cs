/*
 * Options for searching users: nullable filter flags with a result limit, and customer-scoped
 * selection with skip and take paging and a search term.
 */
using System.Collections;
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{

    public class UserSearchOptions
    {
        /// <summary>
        /// Each filter flag is nullable but starts false, so it is null only when set to null
        /// explicitly.
        /// </summary>
        public bool? Blocked { get; set; } = false;
        public bool? UnBlocked { get; set; } = false;
        public bool? AbuseReportTeam { get; set; } = false;
        public bool? NonAbuseReportTeam { get; set; } = false;
        public bool? Admin { get; set; } = false;
        public bool? NonAdmin { get; set; } = false;
        public bool? BlockedAndUnblocked { get; set; } = false;
        public int Take { get; set; } = 20;
        public bool? SearchById { get; set; } = false;
    }

    public class UserSelectionByCustomersDto
    {
        /// <summary>
        /// Defaults to 20 results, with Skip starting at 0.
        /// </summary>
        public int Take { get; set; } = 20;
        public int Skip { get; set; }
        public string SearchTerm { get; set; } = "";
        public IEnumerable<int> CustomerIds { get; set; }
    }

}
