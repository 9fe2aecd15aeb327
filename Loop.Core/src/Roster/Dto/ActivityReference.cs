using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Activity .
    /// </summary>
    public class ActivityReference
    {
        /// <summary>
        /// Gets or Sets Id.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
