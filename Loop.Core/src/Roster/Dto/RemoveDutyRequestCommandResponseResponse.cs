/*
 * Reads and writes a single CommandResponse under responseObject, through a parameterless
 * constructor that Json.NET uses.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    public class RemoveDutyRequestCommandResponseResponse
    {
        public RemoveDutyRequestCommandResponseResponse() { }
        public RemoveDutyRequestCommandResponseResponse(CommandResponse responseObject = null)
        {
            this.ResponseObject = responseObject;
        }
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
