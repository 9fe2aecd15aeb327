using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Posting reference holding a single string id under the key "id".
    /// </summary>
    public class Posting
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Posting" /> class.
        /// </summary>
        public Posting() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Posting" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        public Posting(string id = default(string))
        {
            // A missing argument leaves the id null.
            this.Id = id;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
