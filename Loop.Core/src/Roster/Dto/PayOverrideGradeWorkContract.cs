using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Refers to a contract only by its string id, under the JSON key "id".
    /// </summary>
    public class PayOverrideGradeWorkContract
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PayOverrideGradeWorkContract" /> class.
        /// </summary>
        public PayOverrideGradeWorkContract() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PayOverrideGradeWorkContract" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        public PayOverrideGradeWorkContract(string id = default(string))
        {
            // Defaults to null. No format is enforced on the id.
            this.Id = id;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
