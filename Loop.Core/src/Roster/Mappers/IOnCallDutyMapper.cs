/*
 * Declares on-call conversions in both directions. Duty DTOs and callout responses come in as
 * models, and callout times go out as an assign-callouts command or a callout DTO list.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.CallOuts;
using System.Collections.Generic;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers
{
    public interface IOnCallDutyMapper
    {
        IEnumerable<OnCallDuty> MapOnCallDuties(IEnumerable<OnCallDutyDto> result, AppFeatures appFeatures);

        IEnumerable<CallOutTime> MapCallOutTimes(LoopOnCallDutyAssignmentCallouts result);

        /// <summary>
        /// Takes the callout times together with the id of the duty assignment they belong to.
        /// </summary>
        AssignCalloutsCommandDto MapCallOut(List<CallOutTime> callOut, string dutyAssignmentId);

        IList<CalloutDto> MapCallOutDto(IEnumerable<CallOutTime> callOutList);
    }
}
