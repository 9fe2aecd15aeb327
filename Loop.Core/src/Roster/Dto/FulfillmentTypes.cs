using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// FulfillmentTypes 
    /// </summary>
    public class FulfillmentTypes
    {
        /// <summary>
        /// Parameterless constructor for FulfillmentTypes
        /// </summary>
        public FulfillmentTypes()
        {
        }

        /// <summary>
        /// Constructor for FulfillmentTypes
        /// </summary>
        /// <param name="solveZoTeamRosterFilter">The FulfilmentTypes available in the response</param>
        public FulfillmentTypes(System.Collections.Generic.IList<SolveZoTeamRosterFilter> solveZoTeamRosterFilter = default)
        {
            // FulfillmentTypes and GradeTypes both hold SolveZoTeamRosterFilter lists under the
            // same JSON name, so one payload shape can bind to either type.
            this.SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
        }

        /// <summary>
        /// Json wrapper for SolveZoTeamRosterFilter
        /// </summary>
        [JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
        public System.Collections.Generic.IList<SolveZoTeamRosterFilter> SolveZoTeamRosterFilter { get; set; }
    }
}
