using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Activity .
    /// </summary>
    public class ActivityCategories
    {
        
        /// <summary>
        /// Parameterless constructor, which Newtonsoft.Json can use when it builds this object from
        /// JSON.
        /// </summary>
        public ActivityCategories()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="ActivityCategories" /> class.
        /// </summary>
        public ActivityCategories(IList<SolveZoTeamRosterFilter> solveZoTeamRosterFilter = default)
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
