/*
 * A list of available duties, filled from the given sequence at construction, with a title and
 * date so it can be shown as one group.
 */
using System;
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.RequestDuty
{
    public class GroupedPeriodAvailableDuties : List<AvailableDutyModel>
    {
        public GroupedPeriodAvailableDuties(IEnumerable<AvailableDutyModel> availableDuties) : base(availableDuties)
        {
        }

        public string Title { get; set; }
        public DateTime Date { get; set; }
    }
}
