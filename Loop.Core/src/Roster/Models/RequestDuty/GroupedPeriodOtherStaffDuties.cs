/*
 * A list of other staff duties, filled from the given sequence at construction, with a title and
 * date so it can be shown as one group.
 */
using System;
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.RequestDuty
{
    public class GroupedPeriodOtherStaffDuties : List<OtherStaffDutyModel>
    {
        public GroupedPeriodOtherStaffDuties(IEnumerable<OtherStaffDutyModel> otherStaffDuties) : base(otherStaffDuties)
        {
        }
        
        public string Title { get; set; }
        public DateTime Date { get; set; }
    }
}
