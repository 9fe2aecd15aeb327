using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Response wrapper for the add timesheet command. The type name is spelled as shown and must
    /// stay that way for code that refers to it.
    /// </summary>
    public class AddTimesheetComamndResponseResponse
    {

        
        
        /// <summary>
        /// Initializes a new instance of the
        /// AddTimesheetComamndResponseResponse class.
        /// </summary>
        public AddTimesheetComamndResponseResponse()
        {}

        /// <summary>
        /// Initializes a new instance of the
        /// AddTimesheetComamndResponseResponse class.
        /// </summary>
        /// <param name="responseObject">Add Timesheet command response
        /// object</param>

        public AddTimesheetComamndResponseResponse(CommandResponse responseObject = default(CommandResponse))
        {
            // Callers should check ResponseObject for null before reading the command result.
            ResponseObject = responseObject;
        }

        /// <summary>
        /// Add Timesheet command response object
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }

    }
}
