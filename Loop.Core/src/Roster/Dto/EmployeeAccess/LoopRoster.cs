using System.Collections.Generic;
using System.Linq;

namespace Loop.Core.Roster.Dto.EmployeeAccess
{
    /// <summary>
    /// A person's roster for a period as the employee access service sends it: duties,
    /// unavailabilities and duty requests.
    /// </summary>
    public class LoopRoster
    {
        public List<LoopDutyAssignmentsLoopDutyAssignment> DutyAssignments { get; set; }
        public List<LoopNonEffective> NonEffectives { get; set; }
        public List<LoopDutyRequest> DutyRequests { get; set; }

        /// <summary>
        /// The same roster from the older OData answer; null stays null.
        /// </summary>
        public static LoopRoster Create(LoopRosterOData roster)
        {
            if (roster == null)
            {
                return null;
            }

            return new LoopRoster
            {
                DutyAssignments = roster.DutyAssignments?.LoopDutyAssignment?.ToList(),
                NonEffectives = roster.NonEffectives?.LoopNonEffective?.ToList(),
                DutyRequests = roster.DutyRequests?.LoopDutyRequest?.ToList()
            };
        }
    }

    public class MyRosterForWeekDto
    {
        public LoopRoster MyRosterForWeek { get; set; }
    }

    public class AvailableVacantDutiesDto
    {
        public List<LoopAvailableVacantDuty> AvailableVacantDuties { get; set; }
    }

    /// <summary>
    /// The address of the place a duty is worked.
    /// </summary>
    public class EmployeeAccessRosterLocationDto
    {
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string TownCity { get; set; }
        public string PostCode { get; set; }
    }

    public class VacantDutyDetailsDto
    {
        public VacantDutyDetails VacantDutyDetails { get; set; }
    }
}
