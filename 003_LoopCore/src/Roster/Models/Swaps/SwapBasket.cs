namespace Loop.Core.Roster.Models.Swaps
{
    public class SwapBasket
    {
    }

    public class SwapBasketDetails
    {
    }

    public class SwapNote
    {
    }

    public class SwapResponsibility
    {
    }

    public class SwapDutyAssignment
    {
    }

    public class ProposedSwapAssessments
    {
    }

    public class OrgUnitSwapsConfiguration
    {
    }

    public class FilterDetails
    {
    }
}
