using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// The duty activity details.
    /// </summary>
    public class ActivityDetails
    {
        
        /// <summary>
        /// Parameterless constructor, which Newtonsoft.Json can use when it builds this object from
        /// JSON.
        /// </summary>
        public ActivityDetails()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="ActivityDetails" /> class.
        /// </summary>
        /// <param name="activity">Activity.</param>
        /// <param name="activityId">Activity Id.</param>
        /// <param name="dutyActivityPrimaryAssignment">The primary assignment.</param>
        /// <param name="dutyActivitySupportAssignments">The support role assignments.</param>
        /// <param name="name">Activity name.</param>
        /// <param name="status">Activity status.</param>
        public ActivityDetails(EntityReference activity = default, int activityId = default, DutyActivityPrimaryAssignment dutyActivityPrimaryAssignment = default, DutyActivitySupportAssignments dutyActivitySupportAssignments = default, string name = default, string status = default)
        {
            Activity = activity;
            // ActivityId is a non-nullable int, so if it is left out it becomes 0, which cannot be
            // told apart from a real id of 0.
            ActivityId = activityId;
            DutyActivityPrimaryAssignment = dutyActivityPrimaryAssignment;
            DutyActivitySupportAssignments = dutyActivitySupportAssignments;
            Name = name;
            Status = status;
        }

        /// <summary>
        /// Gets or Sets Activity.
        /// </summary>
        [JsonProperty(PropertyName = "activity")]
        public EntityReference Activity { get; set; }

        /// <summary>
        /// Gets or Sets ActivityId.
        /// </summary>
        [JsonProperty(PropertyName = "activityId")]
        public int ActivityId { get; set; }

        /// <summary>
        /// Gets or Sets
        /// DutyActivityPrimaryAssignment.
        /// </summary>
        [JsonProperty(PropertyName = "dutyActivityPrimaryAssignment")]
        public DutyActivityPrimaryAssignment DutyActivityPrimaryAssignment { get; set; }

        /// <summary>
        /// Gets or Sets
        /// DutyActivitySupportAssignments.
        /// </summary>
        [JsonProperty(PropertyName = "dutyActivitySupportAssignments")]
        public DutyActivitySupportAssignments DutyActivitySupportAssignments { get; set; }

        /// <summary>
        /// Gets or Sets Name.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets Status.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }
    }
}
