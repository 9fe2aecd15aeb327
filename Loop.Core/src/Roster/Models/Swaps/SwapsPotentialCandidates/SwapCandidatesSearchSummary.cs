/*
 * Holds the result of a swap candidate search: the basket's id, status and lock version, the total
 * and processed candidate counts, and the candidates found.
 */
using System.Collections.Generic;
using Loop.Core.Common;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates
{
    public class SwapCandidatesSearchSummary : ObservableObject
    {
        public int SwapBasketID { get; set; }
        public string SwapBasketStatus { get; set; }
        public short SwapBasketLockVersion { get; set; }
        public int TotalPotentialCandidates { get; set; }
        public int ProcessedPotentialCandidates { get; set; }
        public IEnumerable<PotentialSwapCandidate> PotentialSwapCandidates { get; set; }
    }
}
