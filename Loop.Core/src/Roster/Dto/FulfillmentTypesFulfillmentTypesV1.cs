using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// FulfillmentTypesFulfillmentTypesV1 
    /// </summary>
    public class FulfillmentTypesFulfillmentTypesV1
    {
        /// <summary>
        /// Parameterless constructor for FulfillmentTypesFulfillmentTypesV1
        /// </summary>
        public FulfillmentTypesFulfillmentTypesV1()
        {
        }

        /// <summary>
        /// Constructor for FulfillmentTypesFulfillmentTypesV1
        /// </summary>
        /// <param name="solveZoTeamRosterFilter">The FulfilmentTypes available in the response</param>
        public FulfillmentTypesFulfillmentTypesV1(System.Collections.Generic.IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> solveZoTeamRosterFilter = default)
        {
            // This V1 form holds the V1 filter element type under the same
            // "solveZoTeamRosterFilter" key, so picking the wrong wrapper fails only on element
            // fields, not on the key.
            this.SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
        }

        /// <summary>
        /// Json wrapper for SolveZoTeamRosterFilter
        /// </summary>
        [JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
        public System.Collections.Generic.IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> SolveZoTeamRosterFilter { get; set; }
    }
}
