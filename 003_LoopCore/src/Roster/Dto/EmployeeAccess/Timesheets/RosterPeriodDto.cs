namespace Loop.Core.Roster.Dto.EmployeeAccess.Timesheets
{
    public class RosterPeriodDto
    {
    }

    public class HoursAssignmentsWeekDto
    {
    }

    public class TimesheetPostingWeekModel
    {
    }
}
