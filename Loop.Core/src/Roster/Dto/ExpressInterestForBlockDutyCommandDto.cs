using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper representing a request to express interest for block duty
    /// </summary>
    public class ExpressInterestForBlockDutyCommandDto
    {
        /// <summary>
        /// The duty Id of the duty on which the user wants to express interest
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// The posting Id of the bank duty
        /// </summary>
        [JsonProperty("postingID")]
        public string PostingId { get; set; }
    }
}
