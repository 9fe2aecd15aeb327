using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// HealthRosterActivityDetailsODataResponseResponse 
    /// </summary>
    public class HealthRosterActivityDetailsODataResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for HealthRosterActivityDetailsODataResponseResponse
        /// </summary>
        public HealthRosterActivityDetailsODataResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for HealthRosterActivityDetailsODataResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public HealthRosterActivityDetailsODataResponseResponse(CustomerResultResponseActivityDetails responseObject = default)
        {
            // Wraps the activity details result under "responseObject"; it stays null when no
            // argument is given or the key is absent.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseActivityDetails ResponseObject { get; set; }
    }
}
