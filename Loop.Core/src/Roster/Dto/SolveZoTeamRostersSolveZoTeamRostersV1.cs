namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    /// <summary>
    /// Same two JSON keys as SolveZoTeamRosters. Only the declared nested types differ, and those
    /// types decide how the nested objects are read.
    /// </summary>
    public class SolveZoTeamRostersSolveZoTeamRostersV1
    {
        public SolveZoTeamRostersSolveZoTeamRostersV1()
        {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SolveZoTeamRostersSolveZoTeamRostersV1"/> class.
        /// </summary>
        /// <param name="teamRosters">teamRosters</param>
        /// <param name="teamRostersFilters">teamRostersFilters</param>
        public SolveZoTeamRostersSolveZoTeamRostersV1(TeamRostersTeamRostersV1 teamRosters = default(TeamRostersTeamRostersV1), TeamRostersFiltersTeamRostersFiltersV1 teamRostersFilters = default(TeamRostersFiltersTeamRostersFiltersV1))
        {
            TeamRosters = teamRosters;
            TeamRostersFilters = teamRostersFilters;
        }

        [JsonProperty(PropertyName = "teamRosters")]
        public TeamRostersTeamRostersV1 TeamRosters { get; set; }

        [JsonProperty(PropertyName = "teamRostersFilters")]
        public TeamRostersFiltersTeamRostersFiltersV1 TeamRostersFilters { get; set; }
    }
}
