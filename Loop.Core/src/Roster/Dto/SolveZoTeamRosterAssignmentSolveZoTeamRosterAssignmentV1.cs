/*
 * Pairs one duty with its other assignees and a detachment flag, using the V1 duty and
 * also-assigned types, bound to JSON names through Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoTeamRosterAssignmentSolveZoTeamRosterAssignmentV1
    {

        /// <summary>
        /// Initializes a new instance of the
        /// SolveZoTeamRosterAssignmentSolveZoTeamRosterAssignmentV1 class.
        /// </summary>
        public SolveZoTeamRosterAssignmentSolveZoTeamRosterAssignmentV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// SolveZoTeamRosterAssignmentSolveZoTeamRosterAssignmentV1 class.
        /// </summary>
        public SolveZoTeamRosterAssignmentSolveZoTeamRosterAssignmentV1(DutyDutyV1 duty = default(DutyDutyV1), AlsoAssignedAlsoAssignedV1 alsoAssigned = default(AlsoAssignedAlsoAssignedV1), string isDetatched = default(string))
        {
            // Stored as given; omitted values stay null.
            Duty = duty;
            AlsoAssigned = alsoAssigned;
            IsDetatched = isDetatched;
        }

        [JsonProperty(PropertyName = "duty")]
        public DutyDutyV1 Duty { get; set; }

        [JsonProperty(PropertyName = "alsoAssigned")]
        public AlsoAssignedAlsoAssignedV1 AlsoAssigned { get; set; }

        /// <summary>
        /// The flag is a string, not a bool, so readers compare text. Renaming the property is
        /// harmless as long as the attribute keeps the JSON name "isDetatched".
        /// </summary>
        [JsonProperty(PropertyName = "isDetatched")]
        public string IsDetatched { get; set; }

    }
}
