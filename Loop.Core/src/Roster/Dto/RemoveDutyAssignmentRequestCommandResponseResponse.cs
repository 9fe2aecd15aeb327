/*
 * Wraps a CommandResponse under the JSON key responseObject; a body without that key leaves
 * ResponseObject null.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    public class RemoveDutyAssignmentRequestCommandResponseResponse
    {
        public RemoveDutyAssignmentRequestCommandResponseResponse() { }
        public RemoveDutyAssignmentRequestCommandResponseResponse(CommandResponse responseObject = null)
        {
            this.ResponseObject = responseObject;
        }
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
