using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    /// <summary>
    /// Wraps the list of team rosters under the "solveZoTeamRoster" key.
    /// </summary>
    public class TeamRosters
    {
        public TeamRosters()
        {
        }

        public TeamRosters(IList<SolveZoTeamRoster> solveZoTeamRoster = default)
        {
            SolveZoTeamRoster = solveZoTeamRoster;
        }

        [JsonProperty(PropertyName = "solveZoTeamRoster")]
        public IList<SolveZoTeamRoster> SolveZoTeamRoster { get; set; }
    }
}
