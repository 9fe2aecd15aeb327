using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Command body carrying only the string id of the duty to remove.
    /// </summary>
    public class RemoveDutyRequestCommandDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveDutyRequestCommandDto" /> class.
        /// </summary>
        public RemoveDutyRequestCommandDto() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveDutyRequestCommandDto" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        public RemoveDutyRequestCommandDto(string id = default(string))
        {
            // The id defaults to null and no check on it happens here.
            this.Id = id;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
