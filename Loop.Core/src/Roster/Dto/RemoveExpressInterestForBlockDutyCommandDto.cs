/*
 * Uses the same two string keys, id and postingID, as RemoveExpressInterestCommandDto, but shares
 * no base class with it.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class RemoveExpressInterestForBlockDutyCommandDto
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("postingID")]
        public string PostingId { get; set; }

        public RemoveExpressInterestForBlockDutyCommandDto() { }
    }
}
