/*
 * Holds one CommandResponse under responseObject, and the constructor stores the given reference
 * unchanged.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    public class RemoveExpressInterestCommandResponseResponse
    {
        public RemoveExpressInterestCommandResponseResponse() { }
        public RemoveExpressInterestCommandResponseResponse(CommandResponse responseObject = null)
        {
            this.ResponseObject = responseObject;
        }
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
