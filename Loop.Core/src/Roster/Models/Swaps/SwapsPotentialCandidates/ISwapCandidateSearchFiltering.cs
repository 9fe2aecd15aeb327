/*
 * Candidates go in through the set-only RawCandidates and come out through the get-only
 * FilteredCandidates, narrowed by a name filter and selected filters.
 */
using System.Collections.Generic;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;

namespace Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates
{
    public interface ISwapCandidateSearchFiltering
    {
        List<PotentialSwapCandidate> RawCandidates { set; }

        List<PotentialSwapCandidate> FilteredCandidates { get; }

        string NameFilter { get; set; }

        /// <summary>
        /// Keyed by filter type, so each type holds one selected value.
        /// </summary>
        Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue> SelectedFilters { get; set; }

        void AddViolation(int swapCandidateId);

        int GetSelectedRecipientPostingId(int candidateId);

        List<PotentialSwapCandidate> RefreshFilter();

        void InitialiseSearch();
    }
}
