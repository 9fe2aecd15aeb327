using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// HealthRosterAssignedDutyDetailsODataResponseResponse 
    /// </summary>
    public class HealthRosterAssignedDutyDetailsODataResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for HealthRosterAssignedDutyDetailsODataResponseResponse
        /// </summary>
        public HealthRosterAssignedDutyDetailsODataResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for HealthRosterAssignedDutyDetailsODataResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public HealthRosterAssignedDutyDetailsODataResponseResponse(CustomerResultResponseAssignedDutyDetails responseObject = default)
        {
            // Wraps the assigned duty details result under "responseObject"; it stays null when no
            // argument is given or the key is absent.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseAssignedDutyDetails ResponseObject { get; set; }
    }
}
