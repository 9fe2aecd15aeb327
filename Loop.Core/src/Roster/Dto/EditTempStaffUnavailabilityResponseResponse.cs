using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// EditTempStaffUnavailabilityResponseResponse 
    /// </summary>
    public class EditTempStaffUnavailabilityResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for EditTempStaffUnavailabilityResponseResponse
        /// </summary>
        public EditTempStaffUnavailabilityResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for EditTempStaffUnavailabilityResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public EditTempStaffUnavailabilityResponseResponse(CommandResponse responseObject = default)
        {
            // Same wrapper shape as the availability edit response; ResponseObject stays null when
            // built with the default argument, so readers must check it.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
