namespace Loop.Core.Roster.Models.Team
{
    public class TeamRosterFiltersModel
    {
    }

    public class TeamRosterFilter
    {
    }

    public class TeamRosterFilterItem
    {
    }
}
