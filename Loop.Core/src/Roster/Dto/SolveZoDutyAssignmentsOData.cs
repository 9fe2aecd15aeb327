/*
 * Json.NET model for a duty assignment record whose JSON keys repeat the type names, such as
 * "dutyBasicsLeavesV1". Json.NET builds it through the empty constructor and sets each property
 * from the key in its JsonProperty attribute; a key absent from the payload leaves that property
 * null.
 */
using Newtonsoft.Json;
using Microsoft.Rest;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoDutyAssignmentsOData
    {
        public SolveZoDutyAssignmentsOData()
        {
        }

        /// <summary>
        /// Every argument defaults to null, so a caller can pass only the parts it has; new
        /// SolveZoDutyAssignmentsOData(rosterLocationDetails: "x") leaves the other four properties
        /// null.
        /// </summary>
        public SolveZoDutyAssignmentsOData(DutyBasicsLeavesV1 dutyBasicsLeavesV1 = null, string rosterLocationDetails = null, RestPeriodsRestPeriods restPeriodsRestPeriods = null, ResourcesForDutyLeavesV1 resourcesForDutyLeavesV1 = null, DutyNotesTextLeavesV1 dutyNotesTextLeavesV1 = null)
        {
            DutyBasicsLeavesV1 = dutyBasicsLeavesV1;
            // A plain string here, unlike the structured type in
            // SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1; an object sent under
            // "rosterLocationDetails" would not read into this property.
            RosterLocationDetails = rosterLocationDetails;
            RestPeriodsRestPeriods = restPeriodsRestPeriods;
            ResourcesForDutyLeavesV1 = resourcesForDutyLeavesV1;
            DutyNotesTextLeavesV1 = dutyNotesTextLeavesV1;
        }

        /// <summary>
        /// Gets or sets dutyBasicsLeavesV1
        /// </summary>
        [JsonProperty(PropertyName = "dutyBasicsLeavesV1")]
        public DutyBasicsLeavesV1 DutyBasicsLeavesV1 { get; set; }

        /// <summary>
        /// Gets or sets rosterLocationDetails
        /// </summary>
        [JsonProperty(PropertyName = "rosterLocationDetails")]
        public string RosterLocationDetails { get; set; }

        /// <summary>
        /// Gets or sets restPeriodsRestPeriods
        /// </summary>
        [JsonProperty(PropertyName = "restPeriodsRestPeriods")]
        public RestPeriodsRestPeriods RestPeriodsRestPeriods { get; set; }

        /// <summary>
        /// Gets or sets resourcesForDutyLeavesV1
        /// </summary>
        [JsonProperty(PropertyName = "resourcesForDutyLeavesV1")]
        public ResourcesForDutyLeavesV1 ResourcesForDutyLeavesV1 { get; set; }

        /// <summary>
        /// Gets or sets dutyNotesTextLeavesV1
        /// </summary>
        [JsonProperty(PropertyName = "dutyNotesTextLeavesV1")]
        public DutyNotesTextLeavesV1 DutyNotesTextLeavesV1 { get; set; }
    }
}
