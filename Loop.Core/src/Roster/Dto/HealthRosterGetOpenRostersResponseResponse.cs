using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// HealthRosterGetOpenRostersResponseResponse 
    /// </summary>
    public class HealthRosterGetOpenRostersResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for HealthRosterGetOpenRostersResponseResponse
        /// </summary>
        public HealthRosterGetOpenRostersResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for HealthRosterGetOpenRostersResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public HealthRosterGetOpenRostersResponseResponse(CustomerResultResponseLoopOpenRosterInfoForPerson responseObject = default)
        {
            // Carries the open roster info for a person under "responseObject"; it stays null when
            // no argument is given or the key is absent.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseLoopOpenRosterInfoForPerson ResponseObject { get; set; }
    }
}
