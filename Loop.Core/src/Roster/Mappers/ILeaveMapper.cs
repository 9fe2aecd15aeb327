/*
 * Declares leave conversions: a leave calendar becomes an annual leave allocation for a period,
 * and a non-effective id becomes a remove or cancel command DTO.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Leave;

namespace Loop.Core.Roster.Mappers
{
    public interface ILeaveMapper
    {
        AnnualLeaveAllocationForPeriod MapAnnualLeaveAllocation(LeaveCalendar annualLeaveAllocationResponse);

        RemoveNonEffectiveCommandDto MapRemoveNonEffectiveCommand(string nonEffectiveId);

        CancelNonEffectiveCommandDto MapCancelNonEffectiveCommand(string nonEffectiveId);
    }
}
