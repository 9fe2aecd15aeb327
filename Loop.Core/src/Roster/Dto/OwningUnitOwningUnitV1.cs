using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Same shape and "id" key as OwningUnit, kept as a separate type.
    /// </summary>
    public class OwningUnitOwningUnitV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OwningUnitOwningUnitV1" /> class.
        /// </summary>
        public OwningUnitOwningUnitV1() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OwningUnitOwningUnitV1" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        public OwningUnitOwningUnitV1(string id = default(string))
        {
            // The id is a string and is not checked. A missing argument leaves null.
            this.Id = id;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
