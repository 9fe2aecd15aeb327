using Newtonsoft.Json;
using Microsoft.Rest;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 duty assignment shape, splitting an assigned duty into separately optional sections such
    /// as basics, location, pay flags, resources, rest periods, notes, allowances and overtime.
    /// </summary>
    public class SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1
    {
        public SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1()
        {
        }

        /// <summary>
        /// Every section defaults to null, so a partly filled assignment is valid and each section
        /// needs a null check before use.
        /// </summary>
        public SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1(DutyBasics dutyBasics = null, RosterLocationDetailsRosterLocationDetailsV1 rosterLocationDetails = null, PayFlagsPayFlagsV1 payFlags = null, ResourcesForDutyResourcesForDutyV1 resourcesForDuty = null, PersonalRestPeriodsRestPeriodsV1 restPeriods = null, DutyNotesTextDutyNotesTextV1 dutyNotesText = null, AllowancesAllowancesV1 allowances = null, OvertimesV1 overtime = null)
        {
            DutyBasics = dutyBasics;
            // Uses the structured RosterLocationDetailsRosterLocationDetailsV1, not the plain
            // string in SolveZoDutyAssignmentsOData.
            RosterLocationDetails = rosterLocationDetails;
            PayFlags = payFlags;
            ResourcesForDuty = resourcesForDuty;
            RestPeriods = restPeriods;
            DutyNotesText = dutyNotesText;
            Allowances = allowances;
            // The argument and JSON key are "overtime" but the type is OvertimesV1; renaming the
            // property must keep the JsonProperty name so the wire format stays the same.
            Overtime = overtime;
        }

        /// <summary>
        /// Gets or sets dutyBasics
        /// </summary>
        [JsonProperty(PropertyName = "dutyBasics")]
        public DutyBasics DutyBasics { get; set; }

        /// <summary>
        /// Gets or sets rosterLocationDetails
        /// </summary>
        [JsonProperty(PropertyName = "rosterLocationDetails")]
        public RosterLocationDetailsRosterLocationDetailsV1 RosterLocationDetails { get; set; }

        /// <summary>
        /// Gets or sets payFlags
        /// </summary>
        [JsonProperty(PropertyName = "payFlags")]
        public PayFlagsPayFlagsV1 PayFlags { get; set; }

        /// <summary>
        /// Gets or sets resourcesForDuty
        /// </summary>
        [JsonProperty(PropertyName = "resourcesForDuty")]
        public ResourcesForDutyResourcesForDutyV1 ResourcesForDuty { get; set; }

        /// <summary>
        /// Gets or sets restPeriods
        /// </summary>
        [JsonProperty(PropertyName = "restPeriods")]
        public PersonalRestPeriodsRestPeriodsV1 RestPeriods { get; set; }

        /// <summary>
        /// Gets or sets dutyNotesText
        /// </summary>
        [JsonProperty(PropertyName = "dutyNotesText")]
        public DutyNotesTextDutyNotesTextV1 DutyNotesText { get; set; }

        /// <summary>
        /// Gets or sets allowances
        /// </summary>
        [JsonProperty(PropertyName = "allowances")]
        public AllowancesAllowancesV1 Allowances { get; set; }

        /// <summary>
        /// Gets or sets overtime
        /// </summary>
        [JsonProperty(PropertyName = "overtime")]
        public OvertimesV1 Overtime { get; set; }
    }
}
