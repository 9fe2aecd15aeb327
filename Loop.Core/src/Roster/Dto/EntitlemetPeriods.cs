using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// EntitlementPeriods 
    /// </summary>
    public class EntitlemetPeriods
    {
        /// <summary>
        /// Parameterless constructor for EntitlementPeriods
        /// </summary>
        public EntitlemetPeriods()
        {
        }

        /// <summary>
        /// Constructor for EntitlementPeriods
        /// </summary>
        /// <param name="solveZoEntitlementPeriod">The EntitlemetPeriod available in the response</param>
        public EntitlemetPeriods(System.Collections.Generic.IList<SolveZoEntitlementPeriod> solveZoEntitlementPeriod = default)
        {
            // The type name is spelled "EntitlemetPeriods" while the property is
            // SolveZoEntitlementPeriod; the list is stored by reference and may be null.
            this.SolveZoEntitlementPeriod = solveZoEntitlementPeriod;
        }

        /// <summary>
        /// Json wrapper for SolveZoEntitlementPeriod
        /// </summary>
        [JsonProperty(PropertyName = "solveZoEntitlementPeriod")]
        public IList<SolveZoEntitlementPeriod> SolveZoEntitlementPeriod { get; set; }
    }
}
