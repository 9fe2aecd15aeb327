/*
 * A list of roster items, filled from the given sequence at construction, tagged with a date, a
 * week-of-year number and a title for display as one group.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Roster.Models.Common;

namespace Loop.Core.Roster.Models.RequestDuty
{
    public class GroupedPeriodDuties : List<IRosterItem>
    {
        public DateTime Date { get; set; }
        public int WeekOfYear { get; set; }
        public string Title { get; set; }

        public GroupedPeriodDuties(IEnumerable<IRosterItem> rosterItems) : base(rosterItems)
        {

        }
    }
}
