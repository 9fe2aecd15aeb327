/*
 * Declares two conversions for other staff. A list of staff responses becomes a concrete List of
 * models, and one assigned duty response becomes a model.
 */
using System.Collections.Generic;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.RequestDuty;

namespace Loop.Core.Roster.Mappers
{
    public interface IOtherStaffMapper
    {
        List<OtherStaff> MapOtherStaff(IList<SolveZoOtherStaff> otherStaffResponse);

        OtherAssignedStaffDuty MapOtherAssignedStaffDuty(OtherAssignedStaffOtherStaffDuty otherAssignedStaffDutyResponse);
    }
}
