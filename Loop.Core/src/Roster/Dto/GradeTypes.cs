using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// GradeTypes 
    /// </summary>
    public class GradeTypes
    {
        /// <summary>
        /// Parameterless constructor for GradeTypes
        /// </summary>
        public GradeTypes()
        {
        }

        /// <summary>
        /// Constructor for GradeTypes
        /// </summary>
        /// <param name="solveZoTeamRosterFilter">The GradeTypes available in the response</param>
        public GradeTypes(System.Collections.Generic.IList<SolveZoTeamRosterFilter> solveZoTeamRosterFilter = default)
        {
            // Shares the "solveZoTeamRosterFilter" key and element type with FulfillmentTypes; the
            // list is stored by reference and may be null.
            this.SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
        }

        /// <summary>
        /// Json wrapper for SolveZoTeamRosterFilter
        /// </summary>
        [JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
        public System.Collections.Generic.IList<SolveZoTeamRosterFilter> SolveZoTeamRosterFilter { get; set; }
    }
}
