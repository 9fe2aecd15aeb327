using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Response wrapper for the add temp staff availability occurrences command. The result sits
    /// under "responseObject".
    /// </summary>
    public class AddTempStaffAvailabilityOccurrencesResponseResponse
    {

        
        
        /// <summary>
        /// Initializes a new instance of the
        /// AddTempStaffAvailabilityOccurrencesResponseResponse class.
        /// </summary>
        public AddTempStaffAvailabilityOccurrencesResponseResponse()
        {}

        /// <summary>
        /// Initializes a new instance of the
        /// AddTempStaffAvailabilityOccurrencesResponseResponse class.
        /// </summary>
        /// <param name="responseObject">Add Temp Staff Availability Occurrence
        /// command response object</param>

        public AddTempStaffAvailabilityOccurrencesResponseResponse(CommandResponse responseObject = default(CommandResponse))
        {
            // ResponseObject is null when the JSON has no "responseObject" key, so callers must
            // check it before reading.
            ResponseObject = responseObject;
        }

        /// <summary>
        /// Add Temp Staff Availability Occurrence command response object
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }

    }
}
