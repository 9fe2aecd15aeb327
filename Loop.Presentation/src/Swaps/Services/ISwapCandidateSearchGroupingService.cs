/*
 * Declares grouping of potential swap candidates into per-team, per-person groups over a calendar
 * range.
 */
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using System;
using System.Collections.Generic;

namespace Loop.Presentation.Swaps.Services
{
    public interface ISwapCandidateSearchGroupingService
    {
        /// <summary>
        /// Takes the week's first day and the calendar start and end that bound the grouping.
        /// </summary>
        IEnumerable<GroupedPotentialCandidates> GroupCandidatesByTeamAndPerson(
            IEnumerable<PotentialSwapCandidate> candidates,
            DayOfWeek startDayOfWeek,
            DateTime calendarStart,
            DateTime calendarEnd);
    }
}
