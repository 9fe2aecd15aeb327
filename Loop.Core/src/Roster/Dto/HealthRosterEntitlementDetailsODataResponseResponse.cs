using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// HealthRosterEntitlementDetailsODataResponseResponse 
    /// </summary>
    public class HealthRosterEntitlementDetailsODataResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for HealthRosterEntitlementDetailsODataResponseResponse
        /// </summary>
        public HealthRosterEntitlementDetailsODataResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for HealthRosterEntitlementDetailsODataResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public HealthRosterEntitlementDetailsODataResponseResponse(CustomerResultResponseLoopEntitlementDetails responseObject = default)
        {
            // Wraps the entitlement details result under "responseObject"; it stays null when no
            // argument is given or the key is absent.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseLoopEntitlementDetails ResponseObject { get; set; }
    }
}
