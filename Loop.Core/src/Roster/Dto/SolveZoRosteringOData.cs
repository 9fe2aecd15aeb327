/*
 * Aggregates one person's rostering reply into seven sections, from assigned duties to cancelled
 * assignments, each a nested object bound to its JSON name by a Newtonsoft.Json attribute. It uses
 * the non-V1 section types. SolveZoRosteringODataSolveZoRosteringODataV1 carries the V1 types
 * under partly different names, so an object of one type cannot be passed where the other is
 * expected. The sections are independent, and any of them may be null when absent from the reply.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoRosteringOData
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoRosteringOData class.
        /// </summary>
        public SolveZoRosteringOData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoRosteringOData class.
        /// </summary>
        public SolveZoRosteringOData(AssignedDutiesForPerson assignedDutiesForPerson = default(AssignedDutiesForPerson), NonEffectivesForPerson nonEffectivesForPerson = default(NonEffectivesForPerson), DeniedRequestsForPerson deniedRequestsForPerson = default(DeniedRequestsForPerson), PublicHolidays publicHolidays = default(PublicHolidays), SolveZoAvailabilities solveZoAvailabilities = default(SolveZoAvailabilities), SolveZoUnavailabilities solveZoUnavailabilities = default(SolveZoUnavailabilities), CancelledAssignments cancelledAssignments = default(CancelledAssignments))
        {
            // Each section is stored as passed and none is required. No check ties sections
            // together, for example cancelled assignments to assigned duties.
            AssignedDutiesForPerson = assignedDutiesForPerson;
            NonEffectivesForPerson = nonEffectivesForPerson;
            DeniedRequestsForPerson = deniedRequestsForPerson;
            PublicHolidays = publicHolidays;
            SolveZoAvailabilities = solveZoAvailabilities;
            SolveZoUnavailabilities = solveZoUnavailabilities;
            CancelledAssignments = cancelledAssignments;
        }

        [JsonProperty(PropertyName = "assignedDutiesForPerson")]
        public AssignedDutiesForPerson AssignedDutiesForPerson { get; set; }

        [JsonProperty(PropertyName = "nonEffectivesForPerson")]
        public NonEffectivesForPerson NonEffectivesForPerson { get; set; }

        [JsonProperty(PropertyName = "deniedRequestsForPerson")]
        public DeniedRequestsForPerson DeniedRequestsForPerson { get; set; }

        [JsonProperty(PropertyName = "publicHolidays")]
        public PublicHolidays PublicHolidays { get; set; }

        /// <summary>
        /// JSON names here are "solveZoAvailabilities" and "solveZoUnavailabilities", unlike the V1
        /// aggregate's "availabilities" and "unavailabilities"; feeding one reply shape into the
        /// other type leaves these null.
        /// </summary>
        [JsonProperty(PropertyName = "solveZoAvailabilities")]
        public SolveZoAvailabilities SolveZoAvailabilities { get; set; }

        [JsonProperty(PropertyName = "solveZoUnavailabilities")]
        public SolveZoUnavailabilities SolveZoUnavailabilities { get; set; }

        /// <summary>
        /// This is the last section. Adding a section needs both a property with its attribute and
        /// a new constructor argument, because the constructor sets only the seven listed.
        /// </summary>
        [JsonProperty(PropertyName = "cancelledAssignments")]
        public CancelledAssignments CancelledAssignments { get; set; }

    }
}
