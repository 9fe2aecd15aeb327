/*
 * Turns the team roster response into the model behind the team roster screen: filters first, then
 * teams, members and their duties, then filtering. MapTeamRoster maps the filters through the
 * filter mapper, maps each team and member, and then hands the whole result to
 * ITeamRosterFilterService. That service derives the location, benchmark and activity-type choices
 * from the mapped roster, applies the active filters and saves the filter settings. Each member
 * also gets a seven-day list of day buckets and a grid column number for every weekday, which
 * depend on the configured first day of the week.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Team;
using Loop.Core.Roster.Services;
using Loop.Core.Utilities;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class TeamRosterMapper : ITeamRosterMapper
    {
        private readonly ITeamRosterFilterMapper _teamRosterFilterMapperV1;
        /// <summary>
        /// Shared between computing filter choices, applying filters and saving settings, all
        /// called after mapping in MapTeamRoster.
        /// </summary>
        private readonly ITeamRosterFilterService _teamFilterService;
        private readonly IDutyMapper _dutyMapper;
        private readonly IRosterItemAppFeatureService _rosterItemAppFeatureService;
        private readonly IDateTimeService _dateTimeService;


        public TeamRosterMapper(
            ITeamRosterFilterMapper teamRosterFilterMapperV1,
            ITeamRosterFilterService teamFilterService,
            IDutyMapper dutyMapper,
            IRosterItemAppFeatureService rosterItemAppFeatureService,
            IDateTimeService dateTimeService)
        {
            _teamRosterFilterMapperV1 = teamRosterFilterMapperV1;
            _teamFilterService = teamFilterService;
            _dutyMapper = dutyMapper;
            _rosterItemAppFeatureService = rosterItemAppFeatureService;
            _dateTimeService = dateTimeService;
        }

        /// <summary>
        /// A null response or team list still returns a model with no teams and default-only
        /// filters, because the filter mapper always fills every category.
        /// </summary>
        public async Task<TeamRostersModel> MapTeamRoster(SolveZoTeamRostersSolveZoTeamRostersV1 teamRostersResponse, AppFeatures appFeatures, DateTime dateFrom, DateTime dateTo, bool canShowOtherPeoplesGrade)
        {
            var teamRosters = new List<TeamRosterModel>();
            TeamRosterFiltersModel teamRosterFilters = await _teamRosterFilterMapperV1.MapTeamRosterFilters(teamRostersResponse?.TeamRostersFilters);

            if (teamRostersResponse?.TeamRosters?.SolveZoTeamRoster != null)
            {
                // Members of each team are a deferred Select, so member mapping runs when Members
                // is enumerated, not here.
                teamRosters.AddRange(teamRostersResponse.TeamRosters?.SolveZoTeamRoster?.Select(item => MapTeamRosterInternal(item, teamRosterFilters, appFeatures, dateFrom, dateTo, canShowOtherPeoplesGrade)));
            }

            var result = new TeamRostersModel
            {
                TeamRosters = teamRosters,
                Filters = teamRosterFilters
            };

            // These choices are computed from the mapped roster, which is why they run after the
            // teams are built and before ApplyFilters uses the result.
            teamRosterFilters.Locations.FilteredOptions = _teamFilterService.GetLocationFilteredOptions(result);
            teamRosterFilters.ActivityBenchmarks.FilteredOptions = _teamFilterService.GetActivityBenchmarkFilteredOptions(result);
            teamRosterFilters.ActivityTypes.FilteredOptions = _teamFilterService.GetActivityTypeFilteredOptions(result);

            _teamFilterService.ApplyFilters(result);
            // Saving happens last, so the settings stored are the selections as they stand after
            // filtering has been applied.
            await _teamFilterService.SaveFilterSettingsAsync(teamRosterFilters);

            return result;
        }

        private TeamRosterModel MapTeamRosterInternal(SolveZoTeamRosterSolveZoTeamRosterV1 teamRosterResponse, TeamRosterFiltersModel teamRosterFilters, AppFeatures appFeatures, DateTime from, DateTime to, bool canShowOtherPeoplesGrade)
        {
            var members = teamRosterResponse
                ?.SolveZoTeamRosterMembers
                ?.SolveZoTeamRosterMember
                ?.Select(x => MapTeamRosterMember(x, appFeatures, from, to, canShowOtherPeoplesGrade));

            return new TeamRosterModel
            {
                Id = teamRosterResponse?.TeamID,
                Name = teamRosterResponse?.TeamName,
                Members = members ?? new List<TeamRosterMember>()
            };
        }

        private TeamRosterMember MapTeamRosterMember(SolveZoTeamRosterMemberSolveZoTeamRosterMemberv1 member, AppFeatures appFeatures, DateTime from, DateTime to, bool canShowOtherPeoplesGrade)
        {
            var duties = member?.Duties?.SolveZoTeamRosterAssignment;
            var nonEffectiveDetails = member?.NonEffectivePeriods?.SolveZoNonEffectiveDetails;

            var dutiesByDayForWeek = new List<TeamRosterMemberDutiesDay>();

            // Always makes seven consecutive day buckets starting at from, for example from plus 0
            // through 6 days, whatever the value of to.
            for(var i = 0; i <= 6; i++)
            {
                var result = from.AddDays(i);
                dutiesByDayForWeek.Add(new TeamRosterMemberDutiesDay(result));
            }

            // When canShowOtherPeoplesGrade is false the grade is always visible; when true,
            // visibility follows the ShowOtherPeoplesGrade feature flag.
            var showGradeForMember = canShowOtherPeoplesGrade ? appFeatures.ShowOtherPeoplesGrade.IsEnabled : true;

            var columnNumber = _dateTimeService.StartDayOfWeek;
            var columnNumbers = new List<int>();


            // Columns 2 to 8 are assigned in week order starting from the configured first day,
            // which is numbered Sunday = 0. With start 1, Monday is column 2 and Sunday column 8.
            // With start 0, Sunday is column 2 and Monday column 3. With start 3, Wednesday is
            // column 2 and Tuesday column 8.
            switch (columnNumber)
            {
                case 0:
                    columnNumbers.AddRange(new List<int> { 3, 4, 5, 6, 7, 8, 2 });
                    break;
                case 1:
                    columnNumbers.AddRange(new List<int> { 2, 3, 4, 5, 6, 7, 8 });
                    break;
                case 2:
                    columnNumbers.AddRange(new List<int> { 8, 2, 3, 4, 5, 6, 7 });
                    break;
                case 3:
                    columnNumbers.AddRange(new List<int> { 7, 8, 2, 3, 4, 5, 6 });
                    break;
                case 4:
                    columnNumbers.AddRange(new List<int> { 6, 7, 8, 2, 3, 4, 5 });
                    break;
                case 5:
                    columnNumbers.AddRange(new List<int> { 5, 6, 7, 8, 2, 3, 4 });
                    break;
                case 6:
                    columnNumbers.AddRange(new List<int> { 4, 5, 6, 7, 8, 2, 3 });
                    break;
                // Any value outside 0 to 6 is laid out as a Monday-first week.
                default:
                    columnNumbers.AddRange(new List<int> { 2, 3, 4, 5, 6, 7, 8 });
                    break;

            }

            return new TeamRosterMember
            {
                Id = member?.PersonID,
                Image = Helpers.GetByteArrayFromBase64String(member?.Photo?.PhotoData),
                Name = member?.Forenames + " " + member?.Surname,
                Grade = member?.Grade,
                IsGradeVisible = showGradeForMember,
                Duties = MapTeamRosterMemberDuties(duties, nonEffectiveDetails, appFeatures, member?.Grade, showGradeForMember),
                DutiesByDayForWeek = dutiesByDayForWeek,
                MondayColumnNumber = columnNumbers[0],
                TuesdayColumnNumber = columnNumbers[1],
                WednesdayColumnNumber = columnNumbers[2],
                ThursdayColumnNumber = columnNumbers[3],
                FridayColumnNumber = columnNumbers[4],
                SaturdayColumnNumber = columnNumbers[5],
                SundayColumnNumber = columnNumbers[6]

            };
        }

        private List<DutyModel> MapTeamRosterMemberDuties(
            IEnumerable<SolveZoTeamRosterAssignmentSolveZoTeamRosterAssignmentV1> duties,
            IList<SolveZoNonEffectiveDetailsSolveZoNonEffectiveDetailsV1> nonEffectiveDetails,
            AppFeatures appFeatures, string grade, bool isGradeVisible)
        {
            var result = new List<DutyModel>();

            // Assigned duties carry the member's grade and its visibility flag, so the duty mapper
            // can apply the same grade rule as the member.
            var dutiesMapped = duties?.Select(x => _dutyMapper.MapAssignedDuty(x, grade, isGradeVisible))?.ToList();
            var nonEffectiveMapped = nonEffectiveDetails?.Select(x => _dutyMapper.MapNonEffective(x))?.ToList();

            if (dutiesMapped != null && dutiesMapped.Any())
            {
                result.AddRange(dutiesMapped);
            }

            if (nonEffectiveMapped != null && nonEffectiveMapped.Any())
            {
                // Non-effective periods go through AddNonEffectiveMultiDays before they are
                // merged. The Cast below requires every returned item to be a
                // NonEffectiveForPerson, or enumeration throws InvalidCastException.
                var nonEffectiveChunked = _dutyMapper.AddNonEffectiveMultiDays(nonEffectiveMapped.Cast<IRosterItem>().ToList(), false);

                if (nonEffectiveChunked != null && nonEffectiveChunked.Any())
                {
                    result.AddRange(nonEffectiveChunked.Cast<NonEffectiveForPerson>());
                }
            }

            // Assigned duties and non-effective periods are merged into one list ordered by Date.
            // OrderBy is stable, so items with the same Date keep assigned duties ahead of
            // non-effective ones.
            var sortedDuties = result.OrderBy(o => o.Date).ToList();
            foreach (var dutyModel in sortedDuties)
            {
                // Feature limitations are set on the same objects that are returned, after
                // sorting, so the result carries them.
                _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(dutyModel, appFeatures, null);
            }

            return sortedDuties;
        }
    }
}
