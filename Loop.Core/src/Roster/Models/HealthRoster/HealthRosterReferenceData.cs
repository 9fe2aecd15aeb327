/*
 * Holds id-and-name pairs for org units and standard shifts, with the ids kept as text.
 */
namespace Loop.Core.Roster.Models.HealthRoster
{
    public class HealthRosterOrgUnit
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class HealthRosterStandardShift
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
