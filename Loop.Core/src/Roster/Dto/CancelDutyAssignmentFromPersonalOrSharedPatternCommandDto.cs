namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    /// <summary>
    /// Has only a parameterless constructor, so Id must be set after construction.
    /// </summary>
    public class CancelDutyAssignmentFromPersonalOrSharedPatternCommandDto
    {
        public CancelDutyAssignmentFromPersonalOrSharedPatternCommandDto()
        {
        }


        /// <summary>
        /// This is the Id of the Duty assignment
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
