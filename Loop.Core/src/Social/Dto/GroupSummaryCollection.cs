/*
 * A page of group summaries, with a flag for whether more can be fetched.
 */
using System.Collections.Generic;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class GroupSummaryCollection
    {
        public IEnumerable<GroupSummary> Groups { get; set; }
        public bool HasMoreResults { get; set; }
    }
}
