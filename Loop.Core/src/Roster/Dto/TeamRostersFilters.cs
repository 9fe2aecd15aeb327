/*
 * Bundles nine filter groups for team rosters, from shift and grade types through locations,
 * activity categories, benchmarks and types and fulfilment types to teams. Each group is its own
 * object under a camel-case key, and any group left out stays null.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class TeamRostersFilters
    {
        public TeamRostersFilters()
        {
        }

        /// <summary>
        /// All parameters are optional and default to null, so callers name only the groups they
        /// need. For example, new TeamRostersFilters(teams: t) sets Teams alone and leaves the
        /// other eight null.
        /// </summary>
        public TeamRostersFilters(ShiftTypes shiftTypes = default, GradeTypes gradeTypes = default, LocationTypes locationTypes = default, Locations locations = default, ActivityCategories activityCategories = default, ActivityBenchmarks activityBenchmarks = default, ActivityTypes activityTypes = default, FulfillmentTypes fulfillmentTypes = default, Teams teams = default)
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

        /// <summary>
        /// With Newtonsoft's default null handling, unset groups are still written out, as in
        /// "shiftTypes": null, rather than omitted from the body.
        /// </summary>
        [JsonProperty(PropertyName = "shiftTypes")]
        public ShiftTypes ShiftTypes { get; set; }

        [JsonProperty(PropertyName = "gradeTypes")]
        public GradeTypes GradeTypes { get; set; }

        [JsonProperty(PropertyName = "locationTypes")]
        public LocationTypes LocationTypes { get; set; }

        [JsonProperty(PropertyName = "locations")]
        public Locations Locations { get; set; }

        [JsonProperty(PropertyName = "activityCategories")]
        public ActivityCategories ActivityCategories { get; set; }

        [JsonProperty(PropertyName = "activityBenchmarks")]
        public ActivityBenchmarks ActivityBenchmarks { get; set; }

        [JsonProperty(PropertyName = "activityTypes")]
        public ActivityTypes ActivityTypes { get; set; }

        [JsonProperty(PropertyName = "fulfillmentTypes")]
        public FulfillmentTypes FulfillmentTypes { get; set; }

        /// <summary>
        /// The teams filter holds its own list under "solveZoTeamRosterFilter".
        /// </summary>
        [JsonProperty(PropertyName = "teams")]
        public Teams Teams { get; set; }
    }
}
