/*
 * Carries the data for one duty request: the duty, posting, requirement, shift and location ids, a
 * comment, the requested and planned start and end times, the planned work time and a priority
 * flag.
 */
using System;

namespace Loop.Core.Roster.Models.RequestDuty
{
    public class RequestDutyCommand
    {
        public string DutyId { get; set; }

        public string PostingId { get; set; }

        public string SlaveRequirementId { get; set; }

        public string RequirementId { get; set; }

        public string CombinedShiftId { get; set; }

        public string RosterLocationId { get; set; }

        public string Comments { get; set; }

        public DateTime StartDateTime { get; set; }

        public DateTime EndDateTime { get; set; }

        public DateTime PlannedStartDateTime { get; set; }

        public DateTime PlannedEndDateTime { get; set; }

        public int PlannedWorkTime { get; set; }

        public bool IsPriority { get; set; }
    }
}
