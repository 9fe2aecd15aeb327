using System;
using System.Collections.Generic;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;

namespace Loop.Core.Roster.Dto.EmployeeAccess
{
    /// <summary>
    /// A duty added on a timesheet. Start and End are times of day.
    /// </summary>
    public class AddTimesheetDutyDto
    {
        public int PostingId { get; set; }
        public DateTime? On { get; set; }
        public string Start { get; set; }
        public string End { get; set; }
        public int ShiftId { get; set; }
        public string Comments { get; set; }
        public int LockVersion { get; set; }
    }

    public class EditTimesheetDutyDto
    {
        public int DutyId { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int RestTime { get; set; }
        public string PlanChangeNotes { get; set; }
        public int LockVersion { get; set; }
    }

    /// <summary>
    /// An unavailability added on a timesheet from the day From. Duration is in minutes.
    /// </summary>
    public class AddTimesheetUnavailabilityDto
    {
        public int PostingId { get; set; }
        public DateTime From { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public int Duration { get; set; }
        public int? NonEffectiveReasonId { get; set; }
        public int LockVersion { get; set; }
    }

    /// <summary>
    /// New times of a duty with the overtime lines entered on it; RestTime is in minutes.
    /// </summary>
    public class AssignAdvancedOvertimeDto
    {
        public int DutyAssignmentID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int RestTime { get; set; }
        public string PlanChangeNotes { get; set; }
        public int LockVersion { get; set; }
        public IEnumerable<OvertimeDto> OvertimeDetails { get; set; }
    }

    /// <summary>
    /// The body of an overtime and allowance change; a list left null is not changed.
    /// </summary>
    public class AssignAdvancedOvertimeAndAwardDTOs
    {
        public IEnumerable<AllowanceDto> AllowanceEntries { get; set; }
        public IEnumerable<OvertimeDto> OvertimeDetails { get; set; }
    }

    /// <summary>
    /// An overtime line as sent; Duration is in minutes.
    /// </summary>
    public class OvertimeDto
    {
        public int Duration { get; set; }
        public int OvertimeReasonID { get; set; }
        public int OvertimeTypeID { get; set; }
        public string ApplyTo { get; set; }
        public MultipartShiftSliceDto MultipartShiftSlice { get; set; }
        public string TimesheetEntryBreakdownType { get; set; }
        public bool? ManuallyEntered { get; set; }
    }

    /// <summary>
    /// An overtime line as the service returns it on a duty.
    /// </summary>
    public class EmployeeAccessOvertimeDto
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public int? DurationInMinutes { get; set; }
        public int RateId { get; set; }
        public string Rate { get; set; }
        public int ReasonId { get; set; }
        public string Description { get; set; }
    }

    public class AvailableShiftsGroup
    {
        public List<AvailableShift> AvailableShiftGroups { get; set; }
    }

    public class NonEffectiveGroup
    {
        public List<NonEffectiveReasonGroup> NonEffectiveReasonGroups { get; set; }
    }

    /// <summary>
    /// A reason of an unavailability group, with its default times of day and number of days.
    /// </summary>
    public class UnavailabilityReason
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Start { get; set; }
        public string End { get; set; }
        public int Days { get; set; }
        public bool IsSelected { get; set; }
    }
}
