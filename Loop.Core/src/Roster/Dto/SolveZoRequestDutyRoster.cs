/*
 * Groups the sections of one person's duty roster reply for a period: period details, assigned
 * duties, non-effective periods, duty requests and public holidays. Each section is a nested
 * object bound by a Newtonsoft.Json attribute. The assigned duties, non-effectives and public
 * holidays sections use the same types as SolveZoRosteringODataSolveZoRosteringODataV1, so those
 * objects can be assigned across directly. Period information and duty requests use types that
 * aggregate does not carry.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoRequestDutyRoster
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoRequestDutyRoster class.
        /// </summary>
        public SolveZoRequestDutyRoster()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoRequestDutyRoster class.
        /// </summary>
        public SolveZoRequestDutyRoster(SolveZoPeriodInformation periodInformation = default(SolveZoPeriodInformation), AssignedDutiesForPersonAssignedDutiesForPersonV1 assignedDutiesForPerson = default(AssignedDutiesForPersonAssignedDutiesForPersonV1), NonEffectivesForPersonNonEffectivesForPersonV1 nonEffectivesForPerson = default(NonEffectivesForPersonNonEffectivesForPersonV1), DutyRequestsForPerson dutyRequestsForPerson = default(DutyRequestsForPerson), PublicHolidaysPublicHolidaysV1 publicHolidays = default(PublicHolidaysPublicHolidaysV1))
        {
            // Sections are stored as given, and any one absent from the JSON or the call is null,
            // so readers must check each before use.
            PeriodInformation = periodInformation;
            AssignedDutiesForPerson = assignedDutiesForPerson;
            NonEffectivesForPerson = nonEffectivesForPerson;
            DutyRequestsForPerson = dutyRequestsForPerson;
            PublicHolidays = publicHolidays;
        }

        [JsonProperty(PropertyName = "periodInformation")]
        public SolveZoPeriodInformation PeriodInformation { get; set; }

        [JsonProperty(PropertyName = "assignedDutiesForPerson")]
        public AssignedDutiesForPersonAssignedDutiesForPersonV1 AssignedDutiesForPerson { get; set; }

        [JsonProperty(PropertyName = "nonEffectivesForPerson")]
        public NonEffectivesForPersonNonEffectivesForPersonV1 NonEffectivesForPerson { get; set; }

        [JsonProperty(PropertyName = "dutyRequestsForPerson")]
        public DutyRequestsForPerson DutyRequestsForPerson { get; set; }

        [JsonProperty(PropertyName = "publicHolidays")]
        public PublicHolidaysPublicHolidaysV1 PublicHolidays { get; set; }

    }
}
