/*
 * Teams filter wrapper that TeamRostersFilters.Teams points to. Its list stays null when the key
 * is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    /// <summary>
    /// Filter list of teams under "solveZoTeamRosterFilter".
    /// </summary>
    public class Teams
    {
        public Teams()
        {
        }

        /// <summary>
        /// Passing no argument sets the list to null, the same result as the parameterless
        /// constructor.
        /// </summary>
        public Teams(IList<SolveZoTeamRosterFilter> solveZoTeamRosterFilter = default)
        {
            SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
        }

        [JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
        public IList<SolveZoTeamRosterFilter> SolveZoTeamRosterFilter { get; set; }
    }
}
