namespace Loop.Core.Roster.Dto.EmployeeAccess.Timesheets
{
    public class AvailableShiftGroup
    {
    }

    public class EditTimesheetUnavailabilityDto
    {
    }

    public class AllowanceDto
    {
    }
}
