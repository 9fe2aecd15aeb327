/*
 * Pairs one other-staff duty with the people assigned to it.
 */
using System.Collections.Generic;
using Loop.Core.Roster.Models.Users;

namespace Loop.Core.Roster.Models.RequestDuty
{
    public class OtherStaff
    {
        public OtherAssignedStaffDuty OtherAssignedStaffDuty { get; set; }

        public IEnumerable<AssignedPerson> AssignedStaff { get; set; }
    }
}
