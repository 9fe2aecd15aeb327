/*
 * Builds the roster filter model shown to the user by combining the filter options from the roster
 * response with the selections saved by ITeamRosterFilterService. MapTeamRosterFilters reads the
 * saved settings once, then sends each of nine filter categories through MapTeamRosterFilter. That
 * method puts a localized "Any" item first, adds the response items that have a name, and picks
 * the option that starts selected. Item descriptions, the default item and each category title are
 * all translated through ILocalizationService, so every call needs that service in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Team;
using static Loop.Core.Roster.Models.Team.TeamRosterFilterType;
using Loop.Core.Roster.Services;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class TeamRosterFilterMapper : ITeamRosterFilterMapper
    {
        /// <summary>
        /// Supplies the saved filter settings whose selections are restored when the filters are
        /// rebuilt.
        /// </summary>
        private readonly ITeamRosterFilterService _teamRosterFilterService;
        private readonly ILocalizationService _localizationService;

        public TeamRosterFilterMapper(
            ITeamRosterFilterService teamRosterFilterService,
            ILocalizationService localizationService
        )
        {
            _teamRosterFilterService = teamRosterFilterService;
            _localizationService = localizationService;
        }

        /// <summary>
        /// Works without a server response: if filters or any category is null, that category still
        /// gets a filter holding only the "Any" option, so no category property is left null.
        /// </summary>
        public async Task<TeamRosterFiltersModel> MapTeamRosterFilters(
            TeamRostersFiltersTeamRostersFiltersV1 filters
        )
        {
            var teamRosterFilters = new TeamRosterFiltersModel();

            // The saved settings may be null, for example before anything has been saved; every
            // read below uses ?. so each category then falls back to its default option.
            var savedSettings = await _teamRosterFilterService.GetFilterSettingsAsync();

            // The person-name search is not offered by the server, so it comes only from the saved
            // settings.
            teamRosterFilters.PersonName = savedSettings?.PersonName;

            teamRosterFilters.Teams = MapTeamRosterFilter(
                filters?.Teams?.SolveZoTeamRosterFilter,
                TeamRosterFilterType.Team,
                savedSettings?.Teams?.SelectedOption
            );

            teamRosterFilters.ShiftTypes = MapTeamRosterFilter(
                filters?.ShiftTypes?.SolveZoTeamRosterFilter,
                TeamRosterFilterType.ShiftType,
                savedSettings?.ShiftTypes?.SelectedOption
            );

            teamRosterFilters.GradeTypes = MapTeamRosterFilter(
                filters?.GradeTypes?.SolveZoTeamRosterFilter,
                TeamRosterFilterType.GradeType,
                savedSettings?.GradeTypes?.SelectedOption
            );

            teamRosterFilters.LocationTypes = MapTeamRosterFilter(
                filters?.LocationTypes?.SolveZoTeamRosterFilter,
                TeamRosterFilterType.LocationType,
                savedSettings?.LocationTypes?.SelectedOption
            );

            teamRosterFilters.Locations = MapTeamRosterFilter(
                filters?.Locations?.SolveZoTeamRosterFilter,
                TeamRosterFilterType.Location,
                savedSettings?.Locations?.SelectedOption
            );

            teamRosterFilters.ActivityCategories = MapTeamRosterFilter(
                filters?.ActivityCategories?.SolveZoTeamRosterFilter,
                TeamRosterFilterType.ActivityCategory,
                savedSettings?.ActivityCategories?.SelectedOption
            );

            teamRosterFilters.ActivityBenchmarks = MapTeamRosterFilter(
                filters?.ActivityBenchmarks?.SolveZoTeamRosterFilter,
                TeamRosterFilterType.ActivityBenchmark,
                savedSettings?.ActivityBenchmarks?.SelectedOption
            );

            teamRosterFilters.ActivityTypes = MapTeamRosterFilter(
                filters?.ActivityTypes?.SolveZoTeamRosterFilter,
                TeamRosterFilterType.ActivityType,
                savedSettings?.ActivityTypes?.SelectedOption
            );
            
            teamRosterFilters.FulfillmentTypes = MapTeamRosterFilter(
                filters?.FulfillmentTypes?.SolveZoTeamRosterFilter,
                TeamRosterFilterType.FulfillmentType,
                savedSettings?.FulfillmentTypes?.SelectedOption
            );

            return teamRosterFilters;
        }

        /// <summary>
        /// Returns a filter whose Options list always has at least one item, the default, so the
        /// fallbacks to options.FirstOrDefault() below always land on the "Any" item and never on
        /// null.
        /// </summary>
        public TeamRosterFilter MapTeamRosterFilter(IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> teamRosterFilters, TeamRosterFilterType type, TeamRosterFilterItem savedSelectedOption, string textFilter = null)
        {
            var selectedOption = new TeamRosterFilterItem();
            var defaultOption = GetDefaultTeamRosterFilterOption();
            var options = new List<TeamRosterFilterItem> { defaultOption };
            // Entries that are null or have a null, empty or whitespace name are dropped, so an
            // input of [{Id "1", Name ""}, {Id "2", Name "North"}] gives the options [Any, North].
            options.AddRange(teamRosterFilters?.Where(x => !string.IsNullOrWhiteSpace(x?.Name)).Select(MapTeamRosterFilterItem).ToList() ?? new List<TeamRosterFilterItem>());
                            
            // Shift and fulfillment types restore the saved choice by Name and every other type by
            // Id, so for these two types a saved item matches only if its Name still equals a
            // current option's Name.
            if (type == ShiftType || type == FulfillmentType)
            {
                selectedOption = savedSelectedOption == null ? options.FirstOrDefault() : options.FirstOrDefault(x => x.Name == savedSelectedOption?.Name) ?? options.FirstOrDefault();    
            }
            else
            {
                // Example: options [Any, {Id "7"}, {Id "42"}] with saved Id "42" select item 42,
                // while saved Id "9" has no match and falls back to Any.
                selectedOption = savedSelectedOption == null ? options.FirstOrDefault() : options.FirstOrDefault(x => x.Id == savedSelectedOption?.Id) ?? options.FirstOrDefault();
            }

            
            return new TeamRosterFilter(type)
            {
                Options = options,
                DefaultOption = defaultOption,
                SelectedOption = selectedOption,
                Title = GetTitleForFilterType(type),
            };
        }

        /// <summary>
        /// Description is the translation of the raw Name, and a null item is translated from an
        /// empty string instead of throwing.
        /// </summary>
        public TeamRosterFilterItem MapTeamRosterFilterItem(SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1 filter)
        {
            return new TeamRosterFilterItem
            {
                Id = filter?.Id,
                Name = filter?.Name,
                Description = _localizationService.Translate(filter?.Name ?? ""),
            };
        }

        /// <summary>
        /// The Id is the fixed key "Any" rather than translated text, so Id-based matching of a
        /// saved default selection does not depend on the current language, while Name and
        /// Description are localized.
        /// </summary>
        private TeamRosterFilterItem GetDefaultTeamRosterFilterOption()
        {
            return new TeamRosterFilterItem
            {
                Id = "Any",
                Name = _localizationService.Translate("Any"),
                Description = _localizationService.Translate("Any"),
            };
        }

        
        /// <summary>
        /// Maps each filter type to a localized title key; the person, organization and unit cases
        /// are not reached from MapTeamRosterFilters, which maps only the nine categories above.
        /// </summary>
        private string GetTitleForFilterType(TeamRosterFilterType type)
        {
            switch (type)
            {
                case TeamRosterFilterType.PersonName:
                    return _localizationService.Translate("PersonFilter");

                case TeamRosterFilterType.Organization:
                    return _localizationService.Translate("OrganisationFilter");

                case TeamRosterFilterType.Unit:
                    return _localizationService.Translate("UnitFilter");

                case TeamRosterFilterType.Team:
                    return _localizationService.Translate("Team");

                case TeamRosterFilterType.GradeType:
                    return _localizationService.Translate("GradeTypeFilter");

                case TeamRosterFilterType.ShiftType:
                    return _localizationService.Translate("ShiftTypeFilter");

                case TeamRosterFilterType.Location:
                    return _localizationService.Translate("LocationFilter");

                case TeamRosterFilterType.LocationType:
                    return _localizationService.Translate("LocationTypeFilter");

                case TeamRosterFilterType.ActivityCategory:
                    return _localizationService.Translate("ActivityCategoryFilter");

                case TeamRosterFilterType.ActivityBenchmark:
                    return _localizationService.Translate("ActivityBenchmarkFilter");

                case TeamRosterFilterType.ActivityType:
                    return _localizationService.Translate("ActivityTypeFilter");
                    
                case TeamRosterFilterType.FulfillmentType:
                    return _localizationService.Translate("FulfillmentTypeFilter");

                // Any type without a case here gets an empty title rather than an error.
                default:
                    return string.Empty;
            }
        }
    }
}
