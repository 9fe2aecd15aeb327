using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    /// <summary>
    /// V1 roster list under the same "solveZoTeamRoster" key as TeamRosters.
    /// </summary>
    public class TeamRostersTeamRostersV1
    {
        public TeamRostersTeamRostersV1()
        {
        }

        public TeamRostersTeamRostersV1(IList<SolveZoTeamRosterSolveZoTeamRosterV1> solveZoTeamRoster = default)
        {
            SolveZoTeamRoster = solveZoTeamRoster;
        }

        [JsonProperty(PropertyName = "solveZoTeamRoster")]
        public IList<SolveZoTeamRosterSolveZoTeamRosterV1> SolveZoTeamRoster { get; set; }
    }
}
