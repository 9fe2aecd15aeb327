using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Activity .
    /// </summary>
    public class ActivityBenchmarksActivityBenchmarksV1
    {
        
        /// <summary>
        /// Parameterless constructor, which Newtonsoft.Json can use when it builds this object from
        /// JSON.
        /// </summary>
        public ActivityBenchmarksActivityBenchmarksV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="ActivityBenchmarksActivityBenchmarksV1" /> class.
        /// </summary>
        public ActivityBenchmarksActivityBenchmarksV1(IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> solveZoTeamRosterFilter = default)
        {
            // The list is stored as passed and may be null; this form holds the V1 filter type.
            SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
        }

        /// <summary>
        /// Gets or Sets SolveZoTeamRosterFilter.
        /// </summary>
        [JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
        public IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> SolveZoTeamRosterFilter { get; set; }
    }
}
