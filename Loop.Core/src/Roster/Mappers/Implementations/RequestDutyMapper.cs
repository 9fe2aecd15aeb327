/*
 * Turns duty request inputs into command DTOs: two methods wrap a bare duty id for removal, and
 * one copies a RequestDutyCommand field by field, parsing its roster location id into an int.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.RequestDuty;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class RequestDutyMapper : IRequestDutyMapper
    {
        /// <summary>
        /// The duty id is passed into Id as given, with no checks.
        /// </summary>
        public RemoveDutyRequestCommandDto MapRemoveDutyRequestCommand(string dutyId)
        {
            return new RemoveDutyRequestCommandDto
            {
                Id = dutyId,
            };
        }

        public RemoveDutyAssignmentRequestCommandDto MapRemoveDutyAssignmentRequestCommand(string dutyId)
        {
            return new RemoveDutyAssignmentRequestCommandDto
            {
                Id = dutyId,
            };
        }

        /// <summary>
        /// A null command still yields a DTO, with every field null and RosterLocationId 0.
        /// </summary>
        public RequestDutyCommandDto MapDutyRequestCommand(RequestDutyCommand requestDutyCommand)
        {
            // The parse result is ignored, so "12" becomes 12, while a null or non-numeric value
            // such as "abc" leaves rosterLocationId at 0.
            int.TryParse(requestDutyCommand?.RosterLocationId, out var rosterLocationId);

            // RequirementId is copied into the DTO's Id field.
            return new RequestDutyCommandDto
            {
                PostingID = requestDutyCommand?.PostingId,
                Id = requestDutyCommand?.RequirementId,
                CombinedShiftID = requestDutyCommand?.CombinedShiftId,
                Comments = requestDutyCommand?.Comments,
                StartTime = requestDutyCommand?.StartDateTime,
                EndTime = requestDutyCommand?.EndDateTime,
                PlannedStart = requestDutyCommand?.PlannedStartDateTime,
                PlannedEnd = requestDutyCommand?.PlannedEndDateTime,
                PlannedWorkTime = requestDutyCommand?.PlannedWorkTime,
                RosterLocationId = rosterLocationId,
                SlaveDutyRequirementID = requestDutyCommand?.SlaveRequirementId,
                IsPriority = requestDutyCommand?.IsPriority
            };
        }
    }
}
