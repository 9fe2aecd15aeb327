namespace Loop.Core.Roster.Models.Leave
{
    public class LeaveEntitlementModel
    {
    }

    public class LeavePerQuarterModel
    {
    }

    public class RingChartModel
    {
    }
}
