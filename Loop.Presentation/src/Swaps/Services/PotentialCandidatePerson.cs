/*
 * Turns one person's swap candidate entries into a row of the week grid. Entries with a known
 * original duty start are sorted by that start and grouped by weekday, so each day's duties come
 * out in time order. Each weekday maps to a grid column counted from the week's start day. The
 * identity values come from the first entry, so the list needs at least one entry. The day-named
 * members only forward to DutiesOn, ColumnOf and the lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;

namespace Loop.Presentation.Swaps.Services
{
    /// <summary>
    /// One person's row of the swaps week: who they are and, in the column of each weekday, the
    /// duties of theirs that could be swapped with the user's. The week grid has a margin and an
    /// info column before the seven days, so the first day of the week is column 2.
    /// </summary>
    public class PotentialCandidatePerson
    {
        private const int FirstDayColumn = 2;

        private readonly DayOfWeek _startDayOfWeek;
        private readonly ILookup<DayOfWeek, PotentialSwapCandidate> _dutiesByDay;

        public PotentialCandidatePerson(IReadOnlyList<PotentialSwapCandidate> candidates, DayOfWeek startDayOfWeek)
        {
            _startDayOfWeek = startDayOfWeek;
            Candidates = candidates;
            // Entries without a start stay in Candidates but appear on no day. Sorting before
            // ToLookup keeps each day's group in start order, because ToLookup keeps source order
            // within a key.
            _dutiesByDay = candidates
                .Where(candidate => candidate.CandidateOriginalDutyAssignmentStart.HasValue)
                .OrderBy(candidate => candidate.CandidateOriginalDutyAssignmentStart)
                .ToLookup(candidate => candidate.CandidateOriginalDutyAssignmentStart.Value.DayOfWeek);
        }

        /// <summary>
        /// Every candidate entry of the person, one an offered duty.
        /// </summary>
        public IReadOnlyList<PotentialSwapCandidate> Candidates { get; }

        /// <summary>
        /// Every identity value reads the first entry; the grouping service builds a person only
        /// from entries sharing one PersonId.
        /// </summary>
        public int PersonId => Candidates[0].PersonId;
        public string Name => Candidates[0].Name;
        /// <summary>
        /// Null when the first entry marks its grade as hidden.
        /// </summary>
        public string Grade => Candidates[0].IsGradeVisible ? Candidates[0].Grade : null;
        public byte[] Photo => Candidates[0].Photo;
        /// <summary>
        /// A null photo gives false, because the lifted comparison null &gt; 0 is false.
        /// </summary>
        public bool HasPhoto => Photo?.Length > 0;

        /// <summary>
        /// A lookup yields an empty sequence for a missing key, so a day without duties gives a new
        /// empty list.
        /// </summary>
        public List<PotentialSwapCandidate> DutiesOn(DayOfWeek day) => _dutiesByDay[day].ToList();

        /// <summary>
        /// With a Monday start, Sunday gives (0 - 1 + 7) % 7 = 6, so column 8; the +7 keeps the
        /// remainder from going negative.
        /// </summary>
        public int ColumnOf(DayOfWeek day) => FirstDayColumn + ((int)day - (int)_startDayOfWeek + 7) % 7;

        public List<PotentialSwapCandidate> MondayDuties => DutiesOn(DayOfWeek.Monday);
        public List<PotentialSwapCandidate> TuesdayDuties => DutiesOn(DayOfWeek.Tuesday);
        public List<PotentialSwapCandidate> WednesdayDuties => DutiesOn(DayOfWeek.Wednesday);
        public List<PotentialSwapCandidate> ThursdayDuties => DutiesOn(DayOfWeek.Thursday);
        public List<PotentialSwapCandidate> FridayDuties => DutiesOn(DayOfWeek.Friday);
        public List<PotentialSwapCandidate> SaturdayDuties => DutiesOn(DayOfWeek.Saturday);
        public List<PotentialSwapCandidate> SundayDuties => DutiesOn(DayOfWeek.Sunday);

        /// <summary>
        /// True only for days with at least one dated entry.
        /// </summary>
        public bool HasDutyOnMonday => _dutiesByDay.Contains(DayOfWeek.Monday);
        public bool HasDutyOnTuesday => _dutiesByDay.Contains(DayOfWeek.Tuesday);
        public bool HasDutyOnWednesday => _dutiesByDay.Contains(DayOfWeek.Wednesday);
        public bool HasDutyOnThursday => _dutiesByDay.Contains(DayOfWeek.Thursday);
        public bool HasDutyOnFriday => _dutiesByDay.Contains(DayOfWeek.Friday);
        public bool HasDutyOnSaturday => _dutiesByDay.Contains(DayOfWeek.Saturday);
        public bool HasDutyOnSunday => _dutiesByDay.Contains(DayOfWeek.Sunday);

        public int MondayColumnNumber => ColumnOf(DayOfWeek.Monday);
        public int TuesdayColumnNumber => ColumnOf(DayOfWeek.Tuesday);
        public int WednesdayColumnNumber => ColumnOf(DayOfWeek.Wednesday);
        public int ThursdayColumnNumber => ColumnOf(DayOfWeek.Thursday);
        public int FridayColumnNumber => ColumnOf(DayOfWeek.Friday);
        public int SaturdayColumnNumber => ColumnOf(DayOfWeek.Saturday);
        public int SundayColumnNumber => ColumnOf(DayOfWeek.Sunday);
    }
}
