using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// ExpressInterestCommandResponseResponse 
    /// </summary>
    public class ExpressInterestCommandResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for ExpressInterestCommandResponseResponse
        /// </summary>
        public ExpressInterestCommandResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for ExpressInterestCommandResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public ExpressInterestCommandResponseResponse(CommandResponse responseObject = default)
        {
            // The command result under "responseObject" stays null unless supplied, so readers
            // must check before use.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
