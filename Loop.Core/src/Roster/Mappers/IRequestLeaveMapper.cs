/*
 * Declares conversions for leave requests. Non-effective reasons become leave reason models, and
 * one RequestLeaveInfo becomes an annual, study or other leave command DTO.
 */
using System.Collections.Generic;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Leave;

namespace Loop.Core.Roster.Mappers
{
    public interface IRequestLeaveMapper
    {
        IEnumerable<LeaveReasonModel> MapLeaveReasons(IList<LoopNonEffectiveReason> reasons);

        RequestAnnualLeaveCommandDto MapRequestForAnnualLeaveCommand(RequestLeaveInfo requestLeaveInfo);

        RequestStudyLeaveCommandDto MapRequestStudyLeaveCommand(RequestLeaveInfo requestLeaveInfo);

        RequestOtherLeaveCommandDto MapRequestOtherLeaveCommand(RequestLeaveInfo requestLeaveInfo);
    }
}
