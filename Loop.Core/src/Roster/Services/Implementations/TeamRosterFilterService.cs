/*
 * Keeps team-roster filter settings and the selected unit posting in a cache service under two
 * fixed keys, and applies those filters to a loaded roster. Saving null under either key empties
 * it instead of storing a value. ApplyFilters hands each team to GetFilteredMembers, which calls
 * GetFilteredDutiesForMember and FiltersMatchDuty for each member. Along the way it rewrites each
 * member's per-day duty lists in place. The three Get*FilteredOptions methods narrow a child
 * filter's choices (locations, activity benchmarks, activity types) to ids seen on duties matching
 * the selected parent option. RestoreDefaultSettingsAsync and ResetFilterSettingsEmptyOptionsAsync
 * both persist their result before returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Data.Cache;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Team;
using Loop.Core.Roster.Models.Unit;
using Loop.Framework.Core.Common;

namespace Loop.Core.Roster.Services.Implementations
{
    public class TeamRosterFilterService : ITeamRosterFilterService
    {
        /// <summary>
        /// Cache key under which the filter model is saved, read and emptied by the settings
        /// methods below.
        /// </summary>
        private const string TeamRosterFiltersKey = "TeamRosterFilters_Key";
        /// <summary>
        /// Cache key holding the unit posting chosen by SelectUnitPostingAsync.
        /// </summary>
        private const string SelectedUnitPostingKey = "SelectedUnitPosting_Key";

        private readonly ICacheService _cacheService;

        public TeamRosterFilterService(ICacheService cacheService)
        {
            _cacheService = cacheService;
        }

        public async Task<RosterUnitPosting> GetSelectedUnitPostingAsync()
        {
            return await _cacheService.GetAsync<RosterUnitPosting>(SelectedUnitPostingKey);
        }

        public async Task SelectUnitPostingAsync(RosterUnitPosting rosterUnitPosting)
        {
            // A null posting clears the stored selection rather than caching null.
            if (rosterUnitPosting == null)
            {
                await _cacheService.EmptyAsync(SelectedUnitPostingKey);
                return;
            }

            // TimeSpan.MaxValue is passed as the lifetime so the selection is kept until replaced
            // or emptied.
            await _cacheService.AddAsync(SelectedUnitPostingKey, rosterUnitPosting, TimeSpan.MaxValue);
        }

        public async Task<TeamRosterFiltersModel> GetFilterSettingsAsync()
        {
            return await _cacheService.GetAsync<TeamRosterFiltersModel>(TeamRosterFiltersKey);
        }

        public async Task SaveFilterSettingsAsync(TeamRosterFiltersModel filterSettings)
        {
            // Passing null empties the key, so RestoreDefaultSettingsAsync and
            // ResetFilterSettingsEmptyOptionsAsync can hand on a null result and leave nothing
            // cached.
            if (filterSettings == null)
            {
                await _cacheService.EmptyAsync(TeamRosterFiltersKey);
                return;
            }

            await _cacheService.AddAsync(TeamRosterFiltersKey, filterSettings, TimeSpan.MaxValue);
        }

        public async Task DeleteFilterSettingsAsync()
        {
            await _cacheService.EmptyAsync(TeamRosterFiltersKey);
        }

        /// <summary>
        /// Restores defaults first, which already saves once, then resets each category's options
        /// and saves again. It returns null when neither the argument nor the cache holds settings.
        /// </summary>
        public async Task<TeamRosterFiltersModel> ResetFilterSettingsEmptyOptionsAsync(TeamRosterFiltersModel filterSettings = null)
        {
            filterSettings = await RestoreDefaultSettingsAsync(filterSettings);

            filterSettings?.Teams?.ResetOptions();
            filterSettings?.GradeTypes?.ResetOptions();
            filterSettings?.ShiftTypes?.ResetOptions();
            filterSettings?.LocationTypes?.ResetOptions();
            filterSettings?.Locations?.ResetOptions();
            filterSettings?.ActivityCategories?.ResetOptions();
            filterSettings?.ActivityBenchmarks?.ResetOptions();
            filterSettings?.ActivityTypes?.ResetOptions();
            filterSettings?.FulfillmentTypes?.ResetOptions();

            // Only the three child categories get their filtered options set, each to its full
            // Options list, undoing any narrowing made by the Get*FilteredOptions methods.
            filterSettings?.Locations?.SetFilteredOptions(filterSettings.Locations?.Options);
            filterSettings?.ActivityBenchmarks?.SetFilteredOptions(filterSettings.ActivityBenchmarks?.Options);
            filterSettings?.ActivityTypes?.SetFilteredOptions(filterSettings.ActivityTypes?.Options);

            await SaveFilterSettingsAsync(filterSettings);

            return filterSettings;
        }

        /// <summary>
        /// With no argument, falls back to the cached settings. If the cache is empty too, it
        /// returns null without saving.
        /// </summary>
        public async Task<TeamRosterFiltersModel> RestoreDefaultSettingsAsync(TeamRosterFiltersModel filterSettings = null)
        {
            if (filterSettings == null)
            {
                filterSettings = await GetFilterSettingsAsync();
            }

            if (filterSettings == null)
            {
                return null;
            }

            // An empty name makes the name check in GetFilteredMembers match every member with a
            // non-null name, since Contains("") is true.
            filterSettings.PersonName = string.Empty;
            filterSettings.Teams?.SetDefaultOption();
            filterSettings.GradeTypes?.SetDefaultOption();
            filterSettings.ShiftTypes?.SetDefaultOption();
            filterSettings.LocationTypes?.SetDefaultOption();
            filterSettings.Locations?.SetDefaultOption();
            filterSettings.ActivityCategories?.SetDefaultOption();
            filterSettings.ActivityBenchmarks?.SetDefaultOption();
            filterSettings.ActivityTypes?.SetDefaultOption();
            filterSettings.FulfillmentTypes?.SetDefaultOption();

            // The three child categories get their full option lists back, since their parent
            // categories have just been set to default.
            filterSettings.Locations?.SetFilteredOptions(filterSettings.Locations?.Options);
            filterSettings.ActivityBenchmarks?.SetFilteredOptions(filterSettings.ActivityBenchmarks?.Options);
            filterSettings.ActivityTypes?.SetFilteredOptions(filterSettings.ActivityTypes?.Options);


            await SaveFilterSettingsAsync(filterSettings);

            return filterSettings;
        }

        /// <summary>
        /// Replaces teamRosters.GroupedTeamRosterMembers with one group per team that still has
        /// members after filtering. Filters and TeamRosters may be null, but teamRosters itself
        /// must not be.
        /// </summary>
        public void ApplyFilters(TeamRostersModel teamRosters)
        {
            var filteredMembers = new List<GroupedTeamRosterMembers>();

            // A default team option shows every team. A null Filters or Teams takes the else
            // branch and looks up a single team by a null id.
            if (teamRosters.Filters?.Teams?.IsDefaultOption == true)
            {
                filteredMembers.AddRange((teamRosters.TeamRosters ?? new List<TeamRosterModel>())
                    .Select(team => new
                    {
                        team,
                        members = GetFilteredMembers(team, teamRosters.Filters)
                    }).Where(a => a.members?.Any() == true).Select(a =>
                        new GroupedTeamRosterMembers(a.team.Name, a.members)));
            }
            else
            {
                // Picks the first team whose Id equals the selected option's Id. If none matches,
                // team is null, GetFilteredMembers returns an empty list, and the result stays
                // empty.
                var team = teamRosters.TeamRosters?.FirstOrDefault(x => x.Id == teamRosters.Filters?.Teams?.SelectedOption?.Id);
                var members = GetFilteredMembers(team, teamRosters.Filters);
                if (members != null && members.Any())
                {
                    filteredMembers.Add(new GroupedTeamRosterMembers(team?.Name, members));
                }
            }

            teamRosters.GroupedTeamRosterMembers = new ObservableRangeCollection<GroupedTeamRosterMembers>(filteredMembers);
        }

        /// <summary>
        /// Returns the members to show and, as a side effect, rewrites each member's
        /// DutiesByDayForWeek. Name matches get only duties passing FiltersMatchDuty, and
        /// non-matches get all day lists cleared. A null team or Members yields an empty list.
        /// </summary>
        public List<TeamRosterMember> GetFilteredMembers(TeamRosterModel team, TeamRosterFiltersModel filters)
        {
            // The name test is a case-insensitive substring match on trimmed text. For example, a
            // filter of " ann " becomes "ann" and matches "Joanne Smith".
            var personName = filters?.PersonName?.ToLower().Trim() ?? string.Empty;
            // Declared outside the lambda, so each member's pass reads the list assigned for the
            // most recent name-matching member. The final check only consults it together with
            // nameMatches.
            var filteredDuties = new List<DutyModel>();
            return team?.Members?.Where(x =>
            {
                var nameMatches = x?.Name?.ToLower().Trim().Contains(personName) == true;
                if (nameMatches)
                {
                    filteredDuties = GetFilteredDutiesForMember(x, filters);
                    foreach (var day in x.DutiesByDayForWeek)
                    {
                        // Each day keeps the filtered duties whose calendar date equals the day's
                        // date, ignoring time of day.
                        day.Duties = filteredDuties.Where(duty => duty.Date.Date == day.Date.Date).ToList();
                    }
                }
                else if (x?.DutiesByDayForWeek?.Any() == true)
                {
                    foreach (var day in x?.DutiesByDayForWeek)
                    {
                        day?.Duties?.Clear();
                    }
                }

                // A member is kept when the first day of the week reports duties after the rewrite
                // above, even if later days are never checked.
                if (x?.DutiesByDayForWeek?.FirstOrDefault()?.HasDuties == true)
                {
                    return true;
                }

                // Otherwise a member needs both a name match and at least one duty passing the
                // filters on any date.
                return nameMatches && filteredDuties.Count > 0;
            }).ToList() ?? new List<TeamRosterMember>();
        }

        public List<DutyModel> GetFilteredDutiesForMember(TeamRosterMember member, TeamRosterFiltersModel filters)
        {
            // A null member or Duties list gives an empty list, so callers can enumerate the
            // result without a null check.
            return member?.Duties?.Where(x =>
                    FiltersMatchDuty(x, filters))
                .ToList() ?? new List<DutyModel>();
        }

        /// <summary>
        /// Narrows Locations to those used by duties of the selected location type. Example: type T
        /// selected, and duties with type T carry locations L1, L1 and L3, giving [default, L1,
        /// L3]. Matching options keep their order from Locations.Options.
        /// </summary>
        public IEnumerable<TeamRosterFilterItem> GetLocationFilteredOptions(TeamRostersModel teamRosters)
        {
            var locationType = teamRosters?.Filters?.LocationTypes;
            // With the parent at its default, the full location list is returned unchanged,
            // without the default entry being prepended.
            if (locationType?.IsDefaultOption == true)
            {
                return teamRosters.Filters?.Locations?.Options;
            }

            var locationIds = new List<string>();

            // Flattens members of every team, not only the team chosen in the Teams filter.
            var members = teamRosters?.TeamRosters?.SelectMany(x => x.Members)?.ToList();

            members?.ForEach(member =>
            {
                locationIds.AddRange(member.Duties?
                        .Where(x => x.TeamDutyFilters?.LocationTypeIdFilter == locationType?.SelectedOption?.Id)?
                        .Select(x => x.TeamDutyFilters?.LocationIdFilter)?.ToList() ??
                    new List<string>());
            });

            var ids = locationIds.Distinct();

            // The default option always comes first, so the user can go back to "all".
            var options = new List<TeamRosterFilterItem>
            {
                teamRosters?.Filters?.Locations?.DefaultOption
            };

            var locations = teamRosters?.Filters?.Locations?.Options?.Where(x => ids.Contains(x?.Id));
            if (locations != null)
            {
                options.AddRange(locations);
            }

            return options;
        }

        /// <summary>
        /// Same narrowing as GetLocationFilteredOptions, but the parent is ActivityCategories and
        /// the child ids come from ActivityBenchmarkIdFilter.
        /// </summary>
        public IEnumerable<TeamRosterFilterItem> GetActivityBenchmarkFilteredOptions(TeamRostersModel teamRosters)
        {
            var activityCategory = teamRosters?.Filters?.ActivityCategories;
            if (activityCategory?.IsDefaultOption == true)
            {
                return teamRosters.Filters?.ActivityBenchmarks?.Options;
            }

            var activityBenchmarkIds = new List<string>();

            var members = teamRosters?.TeamRosters?.SelectMany(x => x.Members)?.ToList();

            members?.ForEach(member =>
            {
                activityBenchmarkIds.AddRange(member.Duties?
                        .Where(x => x.TeamDutyFilters?.ActivityCategoryIdFilter == activityCategory?.SelectedOption?.Id)?
                        .Select(x => x.TeamDutyFilters?.ActivityBenchmarkIdFilter)?.ToList() ??
                    new List<string>());
            });

            var ids = activityBenchmarkIds.Distinct();

            var options = new List<TeamRosterFilterItem>
            {
                teamRosters?.Filters?.ActivityBenchmarks?.DefaultOption
            };

            var activityBenchmarks = teamRosters?.Filters?.ActivityBenchmarks?.Options?.Where(x => ids.Contains(x?.Id));
            if (activityBenchmarks != null)
            {
                options.AddRange(activityBenchmarks);
            }

            return options;
        }

        /// <summary>
        /// Like the benchmark version, this is keyed on the selected activity category, here
        /// collecting ActivityTypeIdFilter values.
        /// </summary>
        public IEnumerable<TeamRosterFilterItem> GetActivityTypeFilteredOptions(TeamRostersModel teamRosters)
        {
            var activityCategory = teamRosters?.Filters?.ActivityCategories;
            if (activityCategory?.IsDefaultOption == true)
            {
                return teamRosters.Filters?.ActivityTypes?.Options;
            }

            var activityTypeIds = new List<string>();

            var members = teamRosters?.TeamRosters?.SelectMany(x => x.Members)?.ToList();

            members?.ForEach(member =>
            {
                activityTypeIds.AddRange(member.Duties?
                        .Where(x => x.TeamDutyFilters?.ActivityCategoryIdFilter == activityCategory?.SelectedOption?.Id)?
                        .Select(x => x.TeamDutyFilters?.ActivityTypeIdFilter)?.ToList() ??
                    new List<string>());
            });

            var ids = activityTypeIds.Distinct();

            var options = new List<TeamRosterFilterItem>
            {
                teamRosters?.Filters?.ActivityTypes?.DefaultOption
            };

            var activityTypes = teamRosters?.Filters?.ActivityTypes?.Options?.Where(x => ids.Contains(x?.Id));
            if (activityTypes != null)
            {
                options.AddRange(activityTypes);
            }

            return options;
        }

        /// <summary>
        /// A duty passes when, for each of eight categories, its value equals the selected option
        /// or that category is at its default. Teams are handled by ApplyFilters instead.
        /// </summary>
        public bool FiltersMatchDuty(DutyModel duty, TeamRosterFiltersModel filters)
        {
            // Duties without filter data always pass, so they are never hidden by any filter.
            if (duty?.TeamDutyFilters == null)
            {
                return true;
            }

            if ((duty.TeamDutyFilters?.ActivityBenchmarkIdFilter == filters?.ActivityBenchmarks?.SelectedOption?.Id ||
                 filters?.ActivityBenchmarks?.IsDefaultOption == true)
                && (duty.TeamDutyFilters?.ActivityCategoryIdFilter == filters?.ActivityCategories?.SelectedOption?.Id ||
                    filters?.ActivityCategories?.IsDefaultOption == true)
                && (duty.TeamDutyFilters?.ActivityTypeIdFilter == filters?.ActivityTypes?.SelectedOption?.Id ||
                    filters?.ActivityTypes?.IsDefaultOption == true)
                && (duty.TeamDutyFilters?.FulfillmentTypeFilter == filters?.FulfillmentTypes?.SelectedOption?.Name ||
                    filters?.FulfillmentTypes?.IsDefaultOption == true)
                && (duty.TeamDutyFilters?.GradeTypeIdFilter == filters?.GradeTypes?.SelectedOption?.Id ||
                    filters?.GradeTypes?.IsDefaultOption == true)
                && (duty.TeamDutyFilters?.LocationTypeIdFilter == filters?.LocationTypes?.SelectedOption?.Id ||
                    filters?.LocationTypes?.IsDefaultOption == true)
                && (duty.TeamDutyFilters?.LocationIdFilter == filters?.Locations?.SelectedOption?.Id ||
                    filters?.Locations?.IsDefaultOption == true)
                && (duty.TeamDutyFilters?.ShiftTypeFilter == filters?.ShiftTypes?.SelectedOption?.Name ||
                    filters?.ShiftTypes?.IsDefaultOption == true))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Requires non-null settings and all nine categories to be set. Any null one throws
        /// NullReferenceException instead of returning false.
        /// </summary>
        public bool IsDefaultSettings(TeamRosterFiltersModel filterSettings)
        {

            return filterSettings.Teams.IsDefaultOption &&
                   filterSettings.ActivityBenchmarks.IsDefaultOption &&
                   filterSettings.ActivityCategories.IsDefaultOption &&
                   filterSettings.ActivityTypes.IsDefaultOption &&
                   filterSettings.ShiftTypes.IsDefaultOption &&
                   filterSettings.GradeTypes.IsDefaultOption &&
                   filterSettings.LocationTypes.IsDefaultOption &&
                   filterSettings.Locations.IsDefaultOption &&
                   filterSettings.FulfillmentTypes.IsDefaultOption;
        }
    }
}
