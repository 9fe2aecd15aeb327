using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Command body carrying only the string id of the duty assignment to remove.
    /// </summary>
    public class RemoveDutyAssignmentRequestCommandDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveDutyAssignmentRequestCommandDto" /> class.
        /// </summary>
        public RemoveDutyAssignmentRequestCommandDto() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveDutyAssignmentRequestCommandDto" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        public RemoveDutyAssignmentRequestCommandDto(string id = default(string))
        {
            // Null when omitted. Nothing here checks that the id is present or well formed.
            this.Id = id;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
