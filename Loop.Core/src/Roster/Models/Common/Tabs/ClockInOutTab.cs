/*
 * Names two tabs, Upcoming as 0 and History as 1.
 */
namespace Loop.Core.Roster.Models.Common.Tabs
{
    public enum ClockInOutTab
    {
        Upcoming,
        History
    }
}
