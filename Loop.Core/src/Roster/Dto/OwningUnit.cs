using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Holds only a unit reference by string id, sent under the key "id".
    /// </summary>
    public class OwningUnit
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OwningUnit" /> class.
        /// </summary>
        public OwningUnit() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OwningUnit" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        public OwningUnit(string id = default(string))
        {
            // Null when no id is passed.
            this.Id = id;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
