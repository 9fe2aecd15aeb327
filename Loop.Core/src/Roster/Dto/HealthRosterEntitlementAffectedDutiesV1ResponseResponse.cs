using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// HealthRosterEntitlementAffectedDutiesV1ResponseResponse 
    /// </summary>
    public class HealthRosterEntitlementAffectedDutiesV1ResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for HealthRosterEntitlementAffectedDutiesV1ResponseResponse
        /// </summary>
        public HealthRosterEntitlementAffectedDutiesV1ResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for HealthRosterEntitlementAffectedDutiesV1ResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public HealthRosterEntitlementAffectedDutiesV1ResponseResponse(CustomerResultResponseSolveZoEntitlementsAffectedDuties responseObject = default)
        {
            // Carries the affected duties result keyed by entitlement under "responseObject"; it
            // stays null when no argument is given or the key is absent.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseSolveZoEntitlementsAffectedDuties ResponseObject { get; set; }
    }
}
