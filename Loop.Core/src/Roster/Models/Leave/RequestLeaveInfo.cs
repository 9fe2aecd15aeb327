using System;
using System.Collections.Generic;
using Loop.Core.Roster.Models.Duties;

namespace Loop.Core.Roster.Models.Leave
{
    /// <summary>
    /// What the user fills in to request leave: the days or the part of a day, the reason, a
    /// note and what should happen to the duties it affects. Durations of part days are minutes.
    /// </summary>
    public class RequestLeaveInfo
    {
        public string PersonId { get; set; }
        public string PostingId { get; set; }
        public bool IsSingleEmployment { get; set; }
        public bool IsFullDay { get; set; }
        public DateTime MinimumStartDate { get; set; }
        public DateTime MaximumEndDate { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        public int? FullDayDuration { get; set; }
        public int? PartialDayDuration { get; set; }
        public double PartialDayDurationHours => Math.Round(PartialDayDuration.GetValueOrDefault() / 60.0, 2);
        public double HoursInDay { get; set; }
        public string NonEffectiveReasonId { get; set; }
        public string NonEffectiveReason { get; set; }
        public string Note { get; set; }
        public IEnumerable<DutyModel> AffectedDuties { get; set; }
    }

    public class LeaveReasonModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class OtherLeaveTypeModel
    {
        public OtherLeaveTypeModel(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// The duties of one day that a leave request would affect.
    /// </summary>
    public class LeaveGroupedAffectedDuties : List<DutyModel>
    {
        public LeaveGroupedAffectedDuties(IEnumerable<DutyModel> duties) : base(duties)
        {
        }

        public string Date { get; set; }
    }
}
