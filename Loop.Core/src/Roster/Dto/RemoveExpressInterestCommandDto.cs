/*
 * Request body with two string fields keyed id and postingID. PostingId is text here, even though
 * PersonPostings types the same key as int?.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class RemoveExpressInterestCommandDto
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("postingID")]
        public string PostingId { get; set; }

        public RemoveExpressInterestCommandDto() { }
    }
}
