/*
 * Mirrors DutyActivity with the same six JSON property names, so the same payload can be read into
 * either class. Here the nested members use the V1-suffixed classes instead of EntityReference and
 * the unsuffixed assignment types.
 */
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class DutyActivityDutyActivityV1
    {
        public DutyActivityDutyActivityV1()
        {
        }

        /// <summary>
        /// All arguments are optional and default to null. Each is copied to its property
        /// unchanged, and name and status stay free-form strings with no check against a set of
        /// values.
        /// </summary>
        public DutyActivityDutyActivityV1(ActivityActivityV1 activity = default, DutyActivityPrimaryAssignmentDutyActivityPrimaryAssignmentV1 dutyActivityPrimaryAssignment = default, DutyActivitySupportAssignmentsDutyActivitySupportAssignmentsV1 dutyActivitySupportAssignments = default, ActivityTypeActivityTypeV1 activityType = default, string name = default, string status = default)
        {
            this.Activity = activity;
            this.DutyActivityPrimaryAssignment = dutyActivityPrimaryAssignment;
            this.DutyActivitySupportAssignments = dutyActivitySupportAssignments;
            this.ActivityType = activityType;
            Name = name;
            Status = status;
        }

        /// <summary>
        /// Activity and ActivityType use the same JSON keys as in DutyActivity but different types,
        /// so converting between the two classes needs a member-by-member mapping rather than a
        /// cast.
        /// </summary>
        [JsonProperty(PropertyName = "activity")]
        public ActivityActivityV1 Activity { get; set; }

        [JsonProperty(PropertyName = "dutyActivityPrimaryAssignment")]
        public DutyActivityPrimaryAssignmentDutyActivityPrimaryAssignmentV1 DutyActivityPrimaryAssignment { get; set; }

        [JsonProperty(PropertyName = "dutyActivitySupportAssignments")]
        public DutyActivitySupportAssignmentsDutyActivitySupportAssignmentsV1 DutyActivitySupportAssignments { get; set; }

        [JsonProperty(PropertyName = "activityType")]
        public ActivityTypeActivityTypeV1 ActivityType { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }
    }
}
