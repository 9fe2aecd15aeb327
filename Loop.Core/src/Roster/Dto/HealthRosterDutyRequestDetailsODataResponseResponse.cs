using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// HealthRosterDutyRequestDetailsODataResponseResponse 
    /// </summary>
    public class HealthRosterDutyRequestDetailsODataResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for HealthRosterDutyRequestDetailsODataResponseResponse
        /// </summary>
        public HealthRosterDutyRequestDetailsODataResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for HealthRosterDutyRequestDetailsODataResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public HealthRosterDutyRequestDetailsODataResponseResponse(CustomerResultResponseDutyRequestDetails responseObject = default)
        {
            // Wraps the duty request details result under "responseObject"; it stays null when no
            // argument is given or the key is absent.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseDutyRequestDetails ResponseObject { get; set; }
    }
}
