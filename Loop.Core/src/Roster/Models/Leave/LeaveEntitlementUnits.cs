/*
 * Whether leave entitlements use hours, days or both; numbered from zero.
 */
namespace Loop.Core.Roster.Models.Leave
{
    public enum LeaveEntitlementUnits
    {
        HoursAndDays,
        HoursOnly,
        DaysOnly,
    }
}
