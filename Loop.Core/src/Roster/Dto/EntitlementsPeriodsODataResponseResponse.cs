using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// EntitlementsPeriodsODataResponseResponse 
    /// </summary>
    public class EntitlementsPeriodsODataResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for EntitlementsPeriodsODataResponseResponse
        /// </summary>
        public EntitlementsPeriodsODataResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for EntitlementsPeriodsODataResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public EntitlementsPeriodsODataResponseResponse(CustomerResultResponseLoopEntitlements responseObject = default)
        {
            // Wraps the entitlement periods result under "responseObject"; it is null unless set
            // explicitly or present in the JSON.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseLoopEntitlements ResponseObject { get; set; }
    }
}
