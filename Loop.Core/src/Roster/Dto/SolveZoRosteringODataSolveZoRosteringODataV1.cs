using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 aggregate rostering reply. It mirrors SolveZoRosteringOData section by section but uses
    /// the V1 types and different availability property names, so the two types are not
    /// interchangeable.
    /// </summary>
    public class SolveZoRosteringODataSolveZoRosteringODataV1
    {

        /// <summary>
        /// Initializes a new instance of the
        /// SolveZoRosteringODataSolveZoRosteringODataV1 class.
        /// </summary>
        public SolveZoRosteringODataSolveZoRosteringODataV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// SolveZoRosteringODataSolveZoRosteringODataV1 class.
        /// </summary>
        public SolveZoRosteringODataSolveZoRosteringODataV1(AssignedDutiesForPersonAssignedDutiesForPersonV1 assignedDutiesForPerson = default(AssignedDutiesForPersonAssignedDutiesForPersonV1), NonEffectivesForPersonNonEffectivesForPersonV1 nonEffectivesForPerson = default(NonEffectivesForPersonNonEffectivesForPersonV1), DeniedRequestsForPersonDeniedRequestsForPersonV1 deniedRequestsForPerson = default(DeniedRequestsForPersonDeniedRequestsForPersonV1), PublicHolidaysPublicHolidaysV1 publicHolidays = default(PublicHolidaysPublicHolidaysV1), AvailabilitiesAvailabilitiesV1 availabilities = default(AvailabilitiesAvailabilitiesV1), UnavailabilitiesUnavailabilitiesV1 unavailabilities = default(UnavailabilitiesUnavailabilitiesV1), CancelledAssignmentsCancelledAssignmentsV1 cancelledAssignments = default(CancelledAssignmentsCancelledAssignmentsV1))
        {
            // Each section defaults to null; passing only some of them leaves the rest null.
            AssignedDutiesForPerson = assignedDutiesForPerson;
            NonEffectivesForPerson = nonEffectivesForPerson;
            DeniedRequestsForPerson = deniedRequestsForPerson;
            PublicHolidays = publicHolidays;
            Availabilities = availabilities;
            Unavailabilities = unavailabilities;
            CancelledAssignments = cancelledAssignments;
        }

        [JsonProperty(PropertyName = "assignedDutiesForPerson")]
        public AssignedDutiesForPersonAssignedDutiesForPersonV1 AssignedDutiesForPerson { get; set; }

        [JsonProperty(PropertyName = "nonEffectivesForPerson")]
        public NonEffectivesForPersonNonEffectivesForPersonV1 NonEffectivesForPerson { get; set; }

        [JsonProperty(PropertyName = "deniedRequestsForPerson")]
        public DeniedRequestsForPersonDeniedRequestsForPersonV1 DeniedRequestsForPerson { get; set; }

        [JsonProperty(PropertyName = "publicHolidays")]
        public PublicHolidaysPublicHolidaysV1 PublicHolidays { get; set; }

        /// <summary>
        /// Read from "availabilities", whereas SolveZoRosteringOData reads "solveZoAvailabilities";
        /// renaming either attribute silently breaks matching for that reply.
        /// </summary>
        [JsonProperty(PropertyName = "availabilities")]
        public AvailabilitiesAvailabilitiesV1 Availabilities { get; set; }

        [JsonProperty(PropertyName = "unavailabilities")]
        public UnavailabilitiesUnavailabilitiesV1 Unavailabilities { get; set; }

        /// <summary>
        /// Cancelled assignments are kept apart from assigned duties; nothing here removes them
        /// from the assigned set.
        /// </summary>
        [JsonProperty(PropertyName = "cancelledAssignments")]
        public CancelledAssignmentsCancelledAssignmentsV1 CancelledAssignments { get; set; }

    }
}
