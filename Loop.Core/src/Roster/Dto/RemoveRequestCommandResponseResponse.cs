/*
 * A single-property envelope whose CommandResponse sits under responseObject and is stored as
 * passed.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    public class RemoveRequestCommandResponseResponse
    {
        public RemoveRequestCommandResponseResponse() { }
        public RemoveRequestCommandResponseResponse(CommandResponse responseObject = null)
        {
            this.ResponseObject = responseObject;
        }
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
