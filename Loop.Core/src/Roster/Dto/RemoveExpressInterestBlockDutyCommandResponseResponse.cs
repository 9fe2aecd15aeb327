/*
 * Envelope holding one CommandResponse at the key responseObject, which stays null when the key is
 * absent.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    public class RemoveExpressInterestBlockDutyCommandResponseResponse
    {
        public RemoveExpressInterestBlockDutyCommandResponseResponse() { }
        public RemoveExpressInterestBlockDutyCommandResponseResponse(CommandResponse responseObject = null)
        {
            this.ResponseObject = responseObject;
        }
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
