/*
 * Maps the JSON key responseObject to a CommandResponse, leaving it null when the key is missing
 * or null.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    public class RemovePersonNonEffectivePeriodCommandResponseResponse
    {
        public RemovePersonNonEffectivePeriodCommandResponseResponse() { }
        public RemovePersonNonEffectivePeriodCommandResponseResponse(CommandResponse responseObject = null)
        {
            this.ResponseObject = responseObject;
        }
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
