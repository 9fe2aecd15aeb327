/*
 * Duty request states; None is 500, so zero means Requested.
 */
namespace Loop.Core.Roster.Enums
{
    public enum DutyRequestStatus
    {
        None = 500,
        Requested = 0,
        Accepted = 1,
        AutoAccepted = 2,
        Rejected = 3,
        Declined = 4,
        DeclinedByAlternate = 5
    }
}
