/*
 * Names two tabs, AvailableDuties as 0 and OtherStaffDuties as 1.
 */
namespace Loop.Core.Roster.Models.Common.Tabs
{
    public enum RequestDutyTab
    {
        AvailableDuties,
        OtherStaffDuties
    }
}
