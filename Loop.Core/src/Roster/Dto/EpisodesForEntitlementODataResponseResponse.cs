using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// EpisodesForEntitlementODataResponseResponse 
    /// </summary>
    public class EpisodesForEntitlementODataResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for EpisodesForEntitlementODataResponseResponse
        /// </summary>
        public EpisodesForEntitlementODataResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for EpisodesForEntitlementODataResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public EpisodesForEntitlementODataResponseResponse(CustomerResultResponseLoopNonEffectivePeriods responseObject = default)
        {
            // Wraps the non-effective periods result under "responseObject"; it is null unless set
            // explicitly or present in the JSON.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseLoopNonEffectivePeriods ResponseObject { get; set; }
    }
}
