using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Reply model pairing vacant shifts with staff already assigned elsewhere; both parts are
    /// nullable and independent.
    /// </summary>
    public class SolveZoRequestDutyVacantShifts
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoRequestDutyVacantShifts class.
        /// </summary>
        public SolveZoRequestDutyVacantShifts()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoRequestDutyVacantShifts class.
        /// </summary>
        public SolveZoRequestDutyVacantShifts(VacantShifts vacantShifts = default(VacantShifts), OtherAssignedStaff otherAssignedStaff = default(OtherAssignedStaff))
        {
            // No check links the two parts, so either may be present without the other.
            VacantShifts = vacantShifts;
            OtherAssignedStaff = otherAssignedStaff;
        }

        [JsonProperty(PropertyName = "vacantShifts")]
        public VacantShifts VacantShifts { get; set; }

        [JsonProperty(PropertyName = "otherAssignedStaff")]
        public OtherAssignedStaff OtherAssignedStaff { get; set; }

    }
}
