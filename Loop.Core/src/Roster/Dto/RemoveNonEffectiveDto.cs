using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Command body naming by string id the absence period to remove.
    /// </summary>
    public class RemoveNonEffectiveDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveNonEffectiveDto" /> class.
        /// </summary>
        public RemoveNonEffectiveDto() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveNonEffectiveDto" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        public RemoveNonEffectiveDto(string id = default(string))
        {
            // Null when omitted. Nothing here checks that the id is present.
            this.Id = id;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
