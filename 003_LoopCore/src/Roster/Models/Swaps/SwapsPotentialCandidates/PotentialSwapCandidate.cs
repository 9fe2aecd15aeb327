namespace Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates
{
    public class PotentialSwapCandidate
    {
    }

    public class SwapCandidateDutiesSetting
    {
    }
}
