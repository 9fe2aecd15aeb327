namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    /// <summary>
    /// Has no constructors of its own, so only the implicit parameterless one exists and both
    /// fields start null.
    /// </summary>
    public class BookBlockBankDutyCommandDto
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// This is the Id of the post
        /// </summary>
        [JsonProperty("postingID")]
        public string PostingId { get; set; }
    }
}
