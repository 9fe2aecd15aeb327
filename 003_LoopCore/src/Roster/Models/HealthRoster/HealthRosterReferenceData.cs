namespace Loop.Core.Roster.Models.HealthRoster
{
    public class HealthRosterOrgUnit
    {
    }

    public class HealthRosterStandardShift
    {
    }
}
