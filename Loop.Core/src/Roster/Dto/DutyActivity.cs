/*
 * Holds one duty activity as a JSON data object. Newtonsoft.Json maps each property to the
 * camelCase name in its JsonProperty attribute, and the nested assignment objects and entity
 * references carry the detail.
 */
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class DutyActivity
    {
        public DutyActivity()
        {
        }

        /// <summary>
        /// Every parameter defaults to null, so callers can name only the members they know. A call
        /// with no arguments binds to the parameterless constructor instead, which leaves the same
        /// all-null state.
        /// </summary>
        public DutyActivity(EntityReference activity = default, DutyActivityPrimaryAssignment dutyActivityPrimaryAssignment = default, DutyActivitySupportAssignments dutyActivitySupportAssignments = default, EntityReference activityType = default, string name = default, string status = default)
        {
            // Values are assigned with no checks, so null nested objects are stored as given.
            this.Activity = activity;
            this.DutyActivityPrimaryAssignment = dutyActivityPrimaryAssignment;
            this.DutyActivitySupportAssignments = dutyActivitySupportAssignments;
            this.ActivityType = activityType;
            Name = name;
            Status = status;
        }

        [JsonProperty(PropertyName = "activity")]
        public EntityReference Activity { get; set; }

        [JsonProperty(PropertyName = "dutyActivityPrimaryAssignment")]
        public DutyActivityPrimaryAssignment DutyActivityPrimaryAssignment { get; set; }

        [JsonProperty(PropertyName = "dutyActivitySupportAssignments")]
        public DutyActivitySupportAssignments DutyActivitySupportAssignments { get; set; }

        [JsonProperty(PropertyName = "activityType")]
        public EntityReference ActivityType { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }
    }
}
