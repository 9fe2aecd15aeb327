using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Activity .
    /// </summary>
    public class ActivityBenchmarks
    {
        
        /// <summary>
        /// Parameterless constructor, which Newtonsoft.Json can use when it builds this object from
        /// JSON.
        /// </summary>
        public ActivityBenchmarks()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="ActivityBenchmarks" /> class.
        /// </summary>
        public ActivityBenchmarks(IList<SolveZoTeamRosterFilter> solveZoTeamRosterFilter = default)
        {
            // The list is stored as passed and may be null.
            SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
        }

        /// <summary>
        /// Gets or Sets SolveZoTeamRosterFilter.
        /// </summary>
        [JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
        public IList<SolveZoTeamRosterFilter> SolveZoTeamRosterFilter { get; set; }
    }
}
