/*
 * Carries the two strings a duty booking command sends, "id" and "postingID", through
 * Newtonsoft.Json.
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BookDutyCommandDto
    {
        public BookDutyCommandDto()
        {
        }


        /// <summary>
        /// Omitted arguments stay null, and by default they are still written as JSON null.
        /// </summary>
        public BookDutyCommandDto(string id = null, string postingID = null)
        {
            Id = id;
            PostingID = postingID;
        }



        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }


        [JsonProperty(PropertyName = "postingID")]
        public string PostingID { get; set; }
    }
}
