/*
 * A batch of page summaries plus whether more results can be fetched.
 */
using System.Collections.Generic;
using Loop.Core.Common.Search;

namespace Loop.Core.Social.Dto
{
    public class UserPageSummaryCollection
    {
        public IEnumerable<UserPageSummary> UserPages { get; set; }
        public bool HasMoreResults { get; set; }
    }
}
