/*
 * Names three roster tabs: Personal as 0, Teams as 1 and Location as 2.
 */
namespace Loop.Core.Roster.Models.Common.Tabs
{
    public enum RosterTab
    {
        Personal,
        Teams,
        Location
    }
}
