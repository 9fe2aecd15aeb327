using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// EditTempStaffAvailabilityResponseResponse 
    /// </summary>
    public class EditTempStaffAvailabilityResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for EditTempStaffAvailabilityResponseResponse
        /// </summary>
        public EditTempStaffAvailabilityResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for EditTempStaffAvailabilityResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public EditTempStaffAvailabilityResponseResponse(CommandResponse responseObject = default)
        {
            // The command result is carried under "responseObject"; when the constructor is called
            // with no argument it stays null, so readers must check before use.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
