namespace Loop.Core.Roster.Dto.EmployeeAccess
{
    public class PersonHoursBalancesDto
    {
    }

    public class PersonHoursBalanceDto
    {
    }

    public class NormPeriodBalancesDto
    {
    }

    public class NormPeriodBalanceDto
    {
    }

    public class PASessionPeriodBalanceDto
    {
    }
}
