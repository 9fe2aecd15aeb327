using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Refers to an absence period only by its string id, under the JSON key "id".
    /// </summary>
    public class PersonNonEffectivePeriod
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PersonNonEffectivePeriod" /> class.
        /// </summary>
        public PersonNonEffectivePeriod() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PersonNonEffectivePeriod" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        public PersonNonEffectivePeriod(string id = default(string))
        {
            // Null when omitted. The id is passed through unchecked.
            this.Id = id;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
