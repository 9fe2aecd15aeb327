/*
 * Lists the payroll stages of a timesheet. The default value is Requested, because Unknown is not
 * zero.
 */
namespace Loop.Core.Roster.Enums
{
    public enum TimesheetPayrollState
    {
        Unknown = 123456789,
        Requested = 0,
        Accepted = 1,
        Approved = 2,
        Submitted = 3,
        Paid = 4,
        Unlocked = 5,
        Relocked = 6
    }
}
