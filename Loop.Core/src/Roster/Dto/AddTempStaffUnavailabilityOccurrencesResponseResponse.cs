using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Response wrapper for the add temp staff unavailability occurrences command. Its shape
    /// matches the availability response.
    /// </summary>
    public class AddTempStaffUnavailabilityOccurrencesResponseResponse
    {

        
        
        /// <summary>
        /// Initializes a new instance of the
        /// AddTempStaffUnavailabilityOccurrencesResponseResponse class.
        /// </summary>
        public AddTempStaffUnavailabilityOccurrencesResponseResponse()
        {}

        /// <summary>
        /// Initializes a new instance of the
        /// AddTempStaffUnavailabilityOccurrencesResponseResponse class.
        /// </summary>
        /// <param name="responseObject">Add Temp Staff Unavailability
        /// Occurrence command response object</param>

        public AddTempStaffUnavailabilityOccurrencesResponseResponse(CommandResponse responseObject = default(CommandResponse))
        {
            // Stores the response as given. It is null if the server left out "responseObject".
            ResponseObject = responseObject;
        }

        /// <summary>
        /// Add Temp Staff Unavailability Occurrence command response object
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }

    }
}
