using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;

namespace Loop.Presentation.Swaps.Services
{
    /// <summary>
    /// Puts the swap candidates into teams, in the order of the team names, and within a team
    /// into one row a person, in the order of their names. Duties outside the calendar's range
    /// are left out; a candidate with no duty of their own to give stays in their team's list.
    /// It keeps no state, so one instance serves every screen.
    /// </summary>
    public class SwapCandidateSearchGroupingService : ISwapCandidateSearchGroupingService
    {
        public IEnumerable<GroupedPotentialCandidates> GroupCandidatesByTeamAndPerson(
            IEnumerable<PotentialSwapCandidate> candidates,
            DayOfWeek startDayOfWeek,
            DateTime calendarStart,
            DateTime calendarEnd)
        {
            return (candidates ?? Enumerable.Empty<PotentialSwapCandidate>())
                .Where(candidate => candidate.CandidateOriginalDutyAssignmentStart == null
                    || (candidate.CandidateOriginalDutyAssignmentStart.Value.Date >= calendarStart.Date
                        && candidate.CandidateOriginalDutyAssignmentStart.Value.Date <= calendarEnd.Date))
                .GroupBy(candidate => candidate.Team ?? string.Empty)
                .OrderBy(team => team.Key, StringComparer.CurrentCultureIgnoreCase)
                .Select(team => new GroupedPotentialCandidates(team.Key, team
                    .GroupBy(candidate => candidate.PersonId)
                    .Select(person => new PotentialCandidatePerson(person.ToList(), startDayOfWeek))
                    .OrderBy(person => person.Name, StringComparer.CurrentCultureIgnoreCase)))
                .ToList();
        }
    }
}
