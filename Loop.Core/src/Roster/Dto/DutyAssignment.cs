/*
 * Carries one duty assignment as a Newtonsoft JSON object, mapping each property to a camel-case
 * field; the nullable flags let a field left unset stay null, apart from false.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class DutyAssignment
    {
        public DutyAssignment()
        {
            
        }

        /// <summary>
        /// new DutyAssignment() binds to the parameterless constructor, as C# prefers overloads
        /// without omitted optional arguments.
        /// </summary>
        public DutyAssignment(string id = null)
        {
            Id = id;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        // The cloud staff duty's assignment also tells its posting and its timesheet's state.
        [JsonProperty(PropertyName = "postingId")]
        public string PostingId { get; set; }
        [JsonProperty(PropertyName = "isTimesheetConfirmed")]
        public bool? IsTimesheetConfirmed { get; set; }
        [JsonProperty(PropertyName = "isFinalised")]
        public bool? IsFinalised { get; set; }
        [JsonProperty(PropertyName = "isSubmitted")]
        public bool? IsSubmitted { get; set; }
        [JsonProperty(PropertyName = "isUnlocked")]
        public bool? IsUnlocked { get; set; }
    }
}
