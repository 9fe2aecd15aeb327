/*
 * V1 teams filter wrapper used by the V1 roster filters. It holds
 * SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1 items under the same "solveZoTeamRosterFilter"
 * key as Teams.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class TeamsTeamsV1
    {
        public TeamsTeamsV1()
        {
        }

        public TeamsTeamsV1(IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> solveZoTeamRosterFilter = default)
        {
            SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
        }

        [JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
        public IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> SolveZoTeamRosterFilter { get; set; }
    }
}
