/*
 * Wraps a CommandResponse returned for a duty-assignment cancellation under the JSON key
 * "responseObject".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class CancelDutyAssignmentFromPersonalORRotationalPatternCommandResponseResponse
    {
        public CancelDutyAssignmentFromPersonalORRotationalPatternCommandResponseResponse()
        {
        }


        public CancelDutyAssignmentFromPersonalORRotationalPatternCommandResponseResponse(CommandResponse responseObject = null)
        {
            ResponseObject = responseObject;
        }



        /// <summary>
        /// Null when the JSON has no "responseObject", so check it before reading Ok or Errors.
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
