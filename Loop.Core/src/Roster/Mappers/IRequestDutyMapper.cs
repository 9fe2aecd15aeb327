/*
 * Declares conversions that turn a duty id into a remove-request or remove-assignment-request
 * command DTO, and a request duty command into its DTO.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.RequestDuty;

namespace Loop.Core.Roster.Mappers
{
    public interface IRequestDutyMapper
    {
        RemoveDutyRequestCommandDto MapRemoveDutyRequestCommand(string dutyId);
        RemoveDutyAssignmentRequestCommandDto MapRemoveDutyAssignmentRequestCommand(string dutyId);

        RequestDutyCommandDto MapDutyRequestCommand(RequestDutyCommand requestDutyCommand);
    }
}
