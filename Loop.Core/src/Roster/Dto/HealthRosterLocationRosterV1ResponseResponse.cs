using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// HealthRosterLocationRosterV1ResponseResponse 
    /// </summary>
    public class HealthRosterLocationRosterV1ResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for HealthRosterLocationRosterV1ResponseResponse
        /// </summary>
        public HealthRosterLocationRosterV1ResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for HealthRosterLocationRosterV1ResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public HealthRosterLocationRosterV1ResponseResponse(CustomerResultResponseLocationRosterV1 responseObject = default)
        {
            // Wraps the V1 location roster result under "responseObject"; it stays null when no
            // argument is given or the key is absent.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseLocationRosterV1 ResponseObject { get; set; }
    }
}
