using System.Collections.Generic;

namespace Loop.Core.Roster.Dto.EmployeeAccess.Timesheets
{
    /// <summary>
    /// A titled group of the shifts a timesheet duty can be added for.
    /// </summary>
    public class AvailableShiftGroup : List<AvailableShift>
    {
        public AvailableShiftGroup(string title, IEnumerable<AvailableShift> shifts) : base(shifts)
        {
            Title = title;
        }

        public string Title { get; }
    }

    /// <summary>
    /// A shift of a posting. Start and End are times of day in the form "hh:mm:ss".
    /// </summary>
    public class AvailableShift
    {
        public int ID { get; set; }
        public int PostingID { get; set; }
        public string Name { get; set; }
        public string Start { get; set; }
        public string End { get; set; }
        public string StartEndTime { get; set; }

        /// <summary>
        /// A shift with neither a start nor an end has no time to show.
        /// </summary>
        public bool IsStartEndTimeVisible => !string.IsNullOrWhiteSpace(Start) || !string.IsNullOrWhiteSpace(End);
    }

    /// <summary>
    /// A group of the reasons an unavailability can be entered with.
    /// </summary>
    public class NonEffectiveReasonGroup
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public List<UnavailabilityReason> Reasons { get; set; }
    }

    /// <summary>
    /// A change to an unavailability entered on a timesheet. Times are "HH:mm", Duration minutes.
    /// </summary>
    public class EditTimesheetUnavailabilityDto
    {
        public int PersonNonEffectivePeriodId { get; set; }
        public int PostingId { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public int Duration { get; set; }
        public string Comments { get; set; }
        public int LockVersion { get; set; }
    }

    /// <summary>
    /// An allowance line of a timesheet; Duration is in minutes.
    /// </summary>
    public class AllowanceDto
    {
        public int? ReasonID { get; set; }
        public int? TimesheetEntryBreakdownID { get; set; }
        public int Duration { get; set; }
        public decimal? Units { get; set; }
        public int WorkRateID { get; set; }
    }
}
