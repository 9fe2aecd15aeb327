namespace Loop.Core.Roster.Models.Leave
{
    public class LeaveEntitlementEpisodeModel
    {
    }

    public class LeaveEntitlementEpisodesStatistics
    {
    }

    public class LeaveIconKey
    {
    }
}
