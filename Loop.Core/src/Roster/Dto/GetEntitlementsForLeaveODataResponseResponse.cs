using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// GetEntitlementsForLeaveODataResponseResponse 
    /// </summary>
    public class GetEntitlementsForLeaveODataResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for GetEntitlementsForLeaveODataResponseResponse
        /// </summary>
        public GetEntitlementsForLeaveODataResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for GetEntitlementsForLeaveODataResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public GetEntitlementsForLeaveODataResponseResponse(CustomerResultResponseSolveZoEntitlements responseObject = default)
        {
            // Wraps the entitlements result under "responseObject"; it is null unless set
            // explicitly or present in the JSON.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseSolveZoEntitlements ResponseObject { get; set; }
    }
}
