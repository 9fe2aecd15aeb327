/*
 * Holds readable label strings as public static fields. Because they are not const, code at run
 * time can reassign them.
 */
namespace Loop.Core.Roster.Utilities
{
    public static class AutomationProperties
    {
        public static string OrganisationName = "Organisation Name";
        public static string IsSelected = "Is Selected";
        public static string AddTimesheetBtn = "Add Timesheet Button";
        public static string ModifyTimesheetBtn = "Modify Timesheet Button";
        public static string EditBtn = "Edit Button";
        public static string DeleteBtn = "Delete Button";
    }
}
