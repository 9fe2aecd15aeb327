using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// ExpressInterestCommandDto 
    /// </summary>
    public class ExpressInterestCommandDto
    {
        /// <summary>
        /// Parameterless constructor for ExpressInterestCommandDto
        /// </summary>
        public ExpressInterestCommandDto()
        {
        }

        /// <summary>
        /// Constructor for ExpressInterestCommandDto
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="postingID">PostingID</param>
        public ExpressInterestCommandDto(string id = default, string postingID = default)
        {
            // Serializes to "id" and "postingID", matching ExpressInterestForBlockDutyCommandDto,
            // although that type names its property PostingId.
            this.Id = id;
            this.PostingID = postingID;
        }

        /// <summary>
        /// Json wrapper for Id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Json wrapper for PostingID
        /// </summary>
        [JsonProperty(PropertyName = "postingID")]
        public string PostingID { get; set; }
    }
}
