/*
 * Lists payroll progress states numbered from 0, so an uninitialised value reads as Undetermined
 * rather than any finalised state.
 */
namespace Loop.Core.Roster.Enums
{ 
    public enum NonEffectivePayrollState
    {
        Undetermined,
        FullyUnfinalised,
        PartFinalised,
        FullyFinalised,
        PartFinalisedPartSubmitted,
        FullyFinalisedPartSubmitted,
        FullySubmitted,
        Unlocked
    }
}
