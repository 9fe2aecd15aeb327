/*
 * Checks how the swap candidate grouping service lays out one week: candidates are grouped by team
 * and then by person in name order, each duty sits in its weekday column, and duties outside the
 * week are left out.
 */
using System;
using System.Linq;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using Loop.Presentation.Swaps.Services;
using Xunit;

namespace Loop.Tests.Presentation
{
    public class SwapCandidateGroupingTests
    {
        /// <summary>
        /// Sets only the fields this test looks at; a null start stands for a candidate with no
        /// duty to place.
        /// </summary>
        private static PotentialSwapCandidate Candidate(int id, int personId, string name, string team, DateTime? dutyStart) =>
            new PotentialSwapCandidate { Id = id, PersonId = personId, Name = name, Team = team, CandidateOriginalDutyAssignmentStart = dutyStart };

        [Fact]
        public void Candidates_are_grouped_by_team_then_person_with_the_weeks_duties_in_their_day_columns()
        {
            var weekStart = new DateTime(2024, 3, 4); // a Monday
            // Person 10 has duties on Wednesday at 08:00 and Sunday at 20:00, and person 11 has
            // none. Person 12's duty is at midnight on the next Monday, and person 13 has a Monday
            // duty but no team.
            var candidates = new[]
            {
                Candidate(1, 10, "Zoe", "Ward B", weekStart.AddDays(2).AddHours(8)),
                Candidate(2, 10, "Zoe", "Ward B", weekStart.AddDays(6).AddHours(20)),
                Candidate(3, 11, "Adam", "Ward B", null),
                Candidate(4, 12, "Mia", "Ward A", weekStart.AddDays(7)),
                Candidate(5, 13, "Ben", null, weekStart.AddHours(7)),
            };

            // The range ends at midnight on Sunday, yet the Sunday 20:00 duty is expected in its
            // column, so the whole last day counts.
            var groups = new SwapCandidateSearchGroupingService()
                .GroupCandidatesByTeamAndPerson(candidates, DayOfWeek.Monday, weekStart, weekStart.AddDays(6))
                .ToList();

            // Mia's only duty falls in the next week, so Ward A has nobody this week.
            Assert.Equal(new[] { "", "Ward B" }, groups.Select(g => g.Team));
            // Person 13, whose team is null, is grouped under an empty team name that comes first.
            // Within Ward B, the person without a duty still gets a row.
            Assert.Equal(new[] { "Adam", "Zoe" }, groups[1].Select(p => p.Name));

            var adam = groups[1][0];
            Assert.False(adam.HasDutyOnMonday || adam.HasDutyOnWednesday || adam.HasDutyOnSunday);

            var zoe = groups[1][1];
            Assert.Equal(new[] { 1 }, zoe.WednesdayDuties.Select(d => d.Id));
            Assert.Equal(new[] { 2 }, zoe.SundayDuties.Select(d => d.Id));
            Assert.True(zoe.HasDutyOnWednesday && zoe.HasDutyOnSunday && !zoe.HasDutyOnMonday);
            // Day columns start at 2, so with Monday first, Wednesday is 2 + 2 = 4 and Sunday is 2
            // + 6 = 8.
            Assert.Equal((2, 4, 8), (zoe.MondayColumnNumber, zoe.WednesdayColumnNumber, zoe.SundayColumnNumber));

            // A week that starts on Sunday moves Sunday to the first day column.
            var sundayFirst = new SwapCandidateSearchGroupingService()
                .GroupCandidatesByTeamAndPerson(candidates, DayOfWeek.Sunday, weekStart.AddDays(-1), weekStart.AddDays(5))
                .Single(g => g.Team == "Ward B").Single(p => p.Name == "Zoe");
            Assert.Equal((2, 3), (sundayFirst.SundayColumnNumber, sundayFirst.MondayColumnNumber));
        }
    }
}
