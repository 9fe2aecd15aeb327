namespace Loop.Core.Roster.Dto.EmployeeAccess.Swaps
{
    public class SwapBasketDto
    {
    }

    public class SwapBasketDetailsDto
    {
    }

    public class SwapBasketDetailsInfoDto
    {
    }

    public class SwapDutyAssignmentDto
    {
    }

    public class SwapResponsibilityDto
    {
    }

    public class SwapBasketsSummaryData
    {
    }

    public class KeyValue
    {
    }
}
