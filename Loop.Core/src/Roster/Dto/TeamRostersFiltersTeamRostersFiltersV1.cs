/*
 * V1 version of the team roster filters, with the same nine JSON keys as TeamRostersFilters but
 * each bound to its V1 type, such as ShiftTypesShiftTypesV1 or TeamsTeamsV1. Because the key names
 * match, one JSON body can be read into either class, and the class chosen decides which models
 * fill it.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class TeamRostersFiltersTeamRostersFiltersV1
    {
        public TeamRostersFiltersTeamRostersFiltersV1()
        {
        }

        /// <summary>
        /// Named arguments let a caller set any subset. For example, passing only gradeTypes leaves
        /// the other eight properties null, and they serialize as nulls by default.
        /// </summary>
        public TeamRostersFiltersTeamRostersFiltersV1(ShiftTypesShiftTypesV1 shiftTypes = default, GradeTypesGradeTypesV1 gradeTypes = default, LocationTypesLocationTypesV1 locationTypes = default, LocationsLocationsV1 locations = default, ActivityCategoriesActivityCategoriesV1 activityCategories = default, ActivityBenchmarksActivityBenchmarksV1 activityBenchmarks = default, ActivityTypesActivityTypesV1 activityTypes = default, FulfillmentTypesFulfillmentTypesV1 fulfillmentTypes = default, TeamsTeamsV1 teams = default)
        {
            ShiftTypes = shiftTypes;
            GradeTypes = gradeTypes;
            LocationTypes = locationTypes;
            Locations = locations;
            ActivityCategories = activityCategories;
            ActivityBenchmarks = activityBenchmarks;
            ActivityTypes = activityTypes;
            FulfillmentTypes = fulfillmentTypes;
            Teams = teams;
        }

        [JsonProperty(PropertyName = "shiftTypes")]
        public ShiftTypesShiftTypesV1 ShiftTypes { get; set; }

        [JsonProperty(PropertyName = "gradeTypes")]
        public GradeTypesGradeTypesV1 GradeTypes { get; set; }

        [JsonProperty(PropertyName = "locationTypes")]
        public LocationTypesLocationTypesV1 LocationTypes { get; set; }

        [JsonProperty(PropertyName = "locations")]
        public LocationsLocationsV1 Locations { get; set; }

        [JsonProperty(PropertyName = "activityCategories")]
        public ActivityCategoriesActivityCategoriesV1 ActivityCategories { get; set; }

        [JsonProperty(PropertyName = "activityBenchmarks")]
        public ActivityBenchmarksActivityBenchmarksV1 ActivityBenchmarks { get; set; }

        [JsonProperty(PropertyName = "activityTypes")]
        public ActivityTypesActivityTypesV1 ActivityTypes { get; set; }

        [JsonProperty(PropertyName = "fulfillmentTypes")]
        public FulfillmentTypesFulfillmentTypesV1 FulfillmentTypes { get; set; }

        /// <summary>
        /// Binds to TeamsTeamsV1, whose list sits under the "solveZoTeamRosterFilter" key.
        /// </summary>
        [JsonProperty(PropertyName = "teams")]
        public TeamsTeamsV1 Teams { get; set; }
    }
}
