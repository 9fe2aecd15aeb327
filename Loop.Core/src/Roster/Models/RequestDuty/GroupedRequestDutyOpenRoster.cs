/*
 * A list of open roster entries, filled from the given sequence at construction, tagged with the
 * unit id, posting id and title that head the group.
 */
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.RequestDuty
{
    public class GroupedRequestDutyOpenRoster : List<RequestDutyRosterInformation>
    {
        public GroupedRequestDutyOpenRoster(IEnumerable<RequestDutyRosterInformation> requestDutyOpenRosters) : base(
            requestDutyOpenRosters)
        {
        }

        public string UnitId { get; set; }

        public string PostingId { get; set; }

        public string Title { get; set; }
    }
}
