namespace Loop.Core.Roster.Dto.EmployeeAccess
{
    public class LoopRoster
    {
    }

    public class MyRosterForWeekDto
    {
    }

    public class EmployeeAccessRosterLocationDto
    {
    }

    public class AvailableVacantDutiesDto
    {
    }
}
