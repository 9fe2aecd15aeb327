namespace Loop.Core.Roster.Dto
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class SolveZoTeamRosters
    {
        public SolveZoTeamRosters()
        {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SolveZoTeamRosters"/> class.
        /// </summary>
        /// <param name="teamRosters">List of team rosters from multiple teams</param>
        /// <param name="teamRostersFilters">teams filters</param>
        public SolveZoTeamRosters(TeamRosters teamRosters = default(TeamRosters), TeamRostersFilters teamRostersFilters = default(TeamRostersFilters))
        {
            TeamRosters = teamRosters;
            TeamRostersFilters = teamRostersFilters;
        }

        /// <summary>
        /// SolveZoTeamRostersSolveZoTeamRostersV1 uses the same two keys with the V1 types. Either
        /// argument here may be left null, and nothing checks it.
        /// </summary>
        [JsonProperty(PropertyName = "teamRosters")]
        public TeamRosters TeamRosters { get; set; }

        [JsonProperty(PropertyName = "teamRostersFilters")]
        public TeamRostersFilters TeamRostersFilters { get; set; }
    }
}
