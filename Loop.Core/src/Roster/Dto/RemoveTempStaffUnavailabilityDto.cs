using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Command body naming by string id the unavailability record to remove.
    /// </summary>
    public class RemoveTempStaffUnavailabilityDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveTempStaffUnavailabilityDto" /> class.
        /// </summary>
        public RemoveTempStaffUnavailabilityDto() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveTempStaffUnavailabilityDto" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        public RemoveTempStaffUnavailabilityDto(string id = default(string))
        {
            // The id is kept as given and defaults to null. It is not checked here.
            this.Id = id;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
