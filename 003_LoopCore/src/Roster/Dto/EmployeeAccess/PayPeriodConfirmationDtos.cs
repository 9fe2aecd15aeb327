namespace Loop.Core.Roster.Dto.EmployeeAccess
{
    public class PersonPayPeriodConfirmationsDto
    {
    }

    public class PersonPayPeriodConfirmationDto
    {
    }

    public class AgreeDisagreePersonPayPeriodConfirmationDto
    {
    }

    public class PersonHistoricalPayPeriodConfirmationsDto
    {
    }

    public class PersonHistoricalPayPeriodConfirmationsDateRangeDto
    {
    }
}
