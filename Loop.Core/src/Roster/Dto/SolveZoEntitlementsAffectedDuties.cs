/*
 * Json.NET wrapper whose single field takes the AffectedDuties object from the "affectedDuties"
 * key; if the key is missing, AffectedDuties stays null.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoEntitlementsAffectedDuties
    {
        public SolveZoEntitlementsAffectedDuties()
        {
        }

        public SolveZoEntitlementsAffectedDuties(AffectedDuties affectedDuties = null)
        {
            AffectedDuties = affectedDuties;
        }

        /// <summary>
        /// Gets or sets affectedDuties
        /// </summary>
        [JsonProperty(PropertyName = "affectedDuties")]
        public AffectedDuties AffectedDuties { get; set; }
    }
}
