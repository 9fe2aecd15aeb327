/*
 * Kinds of filter on swap candidates' duties, used as keys of SelectedFilters.
 */
namespace Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates
{
    public enum SwapCandidateDutiesFilterSettingType
    {
        Date,
        Team,
        Grade,
        GradeType,
        ShiftType,
        Location,
        Unit
    }
}
