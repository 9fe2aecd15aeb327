namespace Loop.Core.Roster.Dto.EmployeeAccess
{
    public class EmployeeAccessCommandResult
    {
    }
}
