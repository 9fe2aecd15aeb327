/*
 * Icon choices for a leave item: request state split by past or future, approval, notes, warnings,
 * finalisation, submission and unlocking.
 */
namespace Loop.Core.Roster.Models.Leave
{
    public enum LeaveIcons
    {
        RequestedForFuture,
        RejectedForFuture,
        RequestedForPast,
        RejectedForPast,
        Approved,
        Notes,
        HasWarnings,
        WarningViolation,
        PartFinalised,
        FullyFinalised,
        PartFinalisedPartSubmitted,
        FullyFinalisedPartSubmitted,
        FullySubmitted,
        Unlocked
    }
}
