/*
 * Declares one conversion from a list of annual leave week periods to other staff leave summaries.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Leave;
using System.Collections.Generic;

namespace Loop.Core.Roster.Mappers
{
    public interface IOtherStaffLeaveMapper
    {
        IEnumerable<OtherStaffLeaveSummary> MapOtherStaffLeave(
            IList<AnnualLeaveWeekPeriod> otherStaffLeaveResponse);
    }
}
