namespace Loop.Core.Roster.Models.Team
{
    public class TeamRostersModel
    {
    }

    public class TeamRosterModel
    {
    }

    public class TeamRosterMember
    {
    }

    public class TeamRosterMemberDutiesDay
    {
    }

    public class TeamDutyFilters
    {
    }
}
