using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// ExpressInterestBlockDutyCommandResponseResponse 
    /// </summary>
    public class ExpressInterestBlockDutyCommandResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for ExpressInterestBlockDutyCommandResponseResponse
        /// </summary>
        public ExpressInterestBlockDutyCommandResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for ExpressInterestBlockDutyCommandResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public ExpressInterestBlockDutyCommandResponseResponse(CommandResponse responseObject = default)
        {
            // Block-duty interest uses the same command result type as single-duty interest, so
            // callers can read both results the same way.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
