/*
 * Confirmation stages for an assignment, from Unconfirmed (0, the default) to Rejected.
 */
namespace Loop.Core.Roster.Enums
{
    public enum AssignmentConfirmationState
    {
        Unconfirmed = 0,
        EmployeeConfirmed = 1,
        ManagerConfirmed = 2,
        BankConfirmed = 3,
        Rejected = 4
    }
    
}
