/*
 * Narrows a list of potential swap candidates in three stages. It first drops candidates marked as
 * violating, then keeps those whose normalized name contains the name filter, then applies each
 * selected filter in turn. InitialiseSearch must run before AddViolation, because it creates the
 * violation list. After that the caller sets RawCandidates and calls RefreshFilter, which runs the
 * stages and returns the result, also kept in FilteredCandidates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Common;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;

namespace Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates
{
    public class SwapCandidateSearchFiltering : ISwapCandidateSearchFiltering
    {
        public List<PotentialSwapCandidate> RawCandidates { private get; set; }

        public List<PotentialSwapCandidate> FilteredCandidates { get; private set; }
        public string NameFilter { get; set; }

        /// <summary>
        /// Null until InitialiseSearch creates it. Ids added through AddViolation persist across
        /// refreshes until the next InitialiseSearch.
        /// </summary>
        private List<int> ViolatingCandidateIds { get; set; }

        public Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue> SelectedFilters { get; set; }


        public List<PotentialSwapCandidate> RefreshFilter()
        {
            FilterSearchSummary();
            return FilteredCandidates;
        }

        public int GetSelectedRecipientPostingId(int candidateId)
        {
            // Returns -1 when no raw candidate has the id; for example, an absent id 7 gives -1.
            // RawCandidates must be set, because LINQ throws on a null source.
            return RawCandidates.FirstOrDefault(x => x.Id == candidateId)?.RecipientPostingId ?? -1;
        }

        public void AddViolation(int swapCandidateId)
        {
            ViolatingCandidateIds.Add(swapCandidateId);
        }

        public void InitialiseSearch()
        {
            // Resets the search state: a fresh empty violation list, an empty name filter and no
            // candidates. SelectedFilters is left as it was.
            ViolatingCandidateIds = new List<int>();
            NameFilter = string.Empty;
            RawCandidates = null;
            FilteredCandidates = null;
        }

        private void FilterSearchSummary()
        {
            // Violations are removed first, in place on this list object. The name filter and
            // selected filters each build new lists from the result.
            FilteredCandidates = RawCandidates;

            FilterViolations();

            FilterName();

            FilterGroupedPotentialSwapCandidates(SelectedFilters);
        }

        private void FilterViolations()
        {
            if (ViolatingCandidateIds == null || FilteredCandidates == null)
            {
                return;
            }

            // RemoveAll works on the list object that came from RawCandidates, so removed
            // candidates are also gone from the caller's list and from later refreshes.
            FilteredCandidates.RemoveAll(candidate => ViolatingCandidateIds.Contains(candidate.Id));
        }

        private void FilterName()
        {
            // Filters shorter than two characters are ignored, so "a" keeps every candidate while
            // "ab" starts matching.
            if (NameFilter == null || FilteredCandidates == null || NameFilter.Length < 2)
                return;

            // Case-insensitive substring match on NormalizedName: the filter "ro" keeps a name
            // containing "Ro" anywhere. The result is a new list.
            var filteredCandidates = FilteredCandidates
                .Where(candidate => candidate.NormalizedName.IndexOf(NameFilter, StringComparison.OrdinalIgnoreCase) >= 0)
                .ToList();
            FilteredCandidates = filteredCandidates;
        }

        private void FilterGroupedPotentialSwapCandidates(Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue> selectedFilters)
        {
            if (FilteredCandidates == null)
                return;

            var groupedCandidates = FilteredCandidates;
            // Each entry narrows the previous result, so filters combine with AND. A null or empty
            // dictionary leaves the list unchanged.
            if (selectedFilters != null && selectedFilters.Any())
            {
                foreach (var filter in selectedFilters)
                {
                    var filterValue = filter.Value;
                    switch (filter.Key)
                    {
                        case SwapCandidateDutiesFilterSettingType.Team:
                            // An Id of -2 keeps candidates whose team is null or empty. Any other
                            // Id keeps candidates whose team equals the filter's Name, ignoring
                            // case.
                            groupedCandidates = filterValue.Id == -2 ? groupedCandidates.Where(x => string.IsNullOrEmpty(x.Team)).ToList() : groupedCandidates.Where(x => x.Team != null && x.Team.Equals(filterValue.Name, StringComparison.OrdinalIgnoreCase)).ToList();
                            break;

                        case SwapCandidateDutiesFilterSettingType.ShiftType:
                            // Matched against SearchField, not Name. Candidates with a null shift
                            // type never match.
                            groupedCandidates = groupedCandidates.Where(x => x.CandidateOriginalDutyAssignmentShiftType != null && x.CandidateOriginalDutyAssignmentShiftType.Equals(filterValue.SearchField, StringComparison.OrdinalIgnoreCase)).ToList(); // group by usage based on original unfiltered duty assignment shift type
                            break;

                        case SwapCandidateDutiesFilterSettingType.Grade:
                            groupedCandidates = groupedCandidates.Where(x => x.GradeId == filterValue.Id).ToList();
                            break;

                        case SwapCandidateDutiesFilterSettingType.GradeType:
                            groupedCandidates = groupedCandidates.Where(x => x.GradeTypeId == filterValue.Id).ToList();
                            break;

                        case SwapCandidateDutiesFilterSettingType.Location:
                            groupedCandidates = groupedCandidates.Where(x => x.LocationId == filterValue.Id).ToList(); // group by usage based on roster location at this existing duty
                            break;

                        // Filter types without a case here are skipped without narrowing the list.
                        default:
                            break;
                    }
                }
            }

            FilteredCandidates = groupedCandidates;
        }
    }
}
