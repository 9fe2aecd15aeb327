/*
 * Declares team roster filtering. The selected unit posting and the filter settings are stored and
 * read without any Customer argument. The synchronous methods apply filters to loaded team
 * rosters, build the options offered for location, activity benchmark and activity type, and test
 * a single duty or a team's members against a filter set.
 */
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Team;
using Loop.Core.Roster.Models.Unit;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface ITeamRosterFilterService
    {
        Task<RosterUnitPosting> GetSelectedUnitPostingAsync();

        Task SelectUnitPostingAsync(RosterUnitPosting rosterUnitPosting);

        Task<TeamRosterFiltersModel> GetFilterSettingsAsync();

        Task SaveFilterSettingsAsync(TeamRosterFiltersModel filterSettings);

        Task DeleteFilterSettingsAsync();

        /// <summary>
        /// Both reset and restore let filterSettings default to null, and both return the resulting
        /// model.
        /// </summary>
        Task<TeamRosterFiltersModel> ResetFilterSettingsEmptyOptionsAsync(TeamRosterFiltersModel filterSettings = null);

        Task<TeamRosterFiltersModel> RestoreDefaultSettingsAsync(TeamRosterFiltersModel filterSettings = null);

        /// <summary>
        /// Returns nothing, so any filtering result lands on the passed TeamRostersModel.
        /// </summary>
        void ApplyFilters(TeamRostersModel teamRosters);

        List<TeamRosterMember> GetFilteredMembers(TeamRosterModel team, TeamRosterFiltersModel filters);

        IEnumerable<TeamRosterFilterItem> GetLocationFilteredOptions(TeamRostersModel teamRosters);

        IEnumerable<TeamRosterFilterItem> GetActivityBenchmarkFilteredOptions(TeamRostersModel teamRosters);

        IEnumerable<TeamRosterFilterItem> GetActivityTypeFilteredOptions(TeamRostersModel teamRosters);

        bool FiltersMatchDuty(DutyModel duty, TeamRosterFiltersModel filters);

        bool IsDefaultSettings(TeamRosterFiltersModel filterSettings);
    }
}
