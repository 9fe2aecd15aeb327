namespace Loop.Core.Roster.Dto.EmployeeAccess
{
    public class AddTimesheetDutyDto
    {
    }

    public class EditTimesheetDutyDto
    {
    }

    public class AddTimesheetUnavailabilityDto
    {
    }

    public class AssignAdvancedOvertimeDto
    {
    }

    public class AssignAdvancedOvertimeAndAwardDTOs
    {
    }

    public class EmployeeAccessOvertimeDto
    {
    }

    public class AvailableShiftsGroup
    {
    }

    public class NonEffectiveGroup
    {
    }
}
