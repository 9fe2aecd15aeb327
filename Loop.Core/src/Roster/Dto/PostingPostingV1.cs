using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Same "id"-only shape as Posting, kept as a separate type.
    /// </summary>
    public class PostingPostingV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PostingPostingV1" /> class.
        /// </summary>
        public PostingPostingV1() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PostingPostingV1" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        public PostingPostingV1(string id = default(string))
        {
            // The string id is stored unchecked and defaults to null.
            this.Id = id;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
