/*
 * Four overloads bring overtime from roster, generic and employee access payload shapes into one
 * OvertimeModel list, so callers need not know the source.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.Common;
using System.Collections.Generic;

namespace Loop.Core.Roster.Mappers
{
    public interface IDutyOvertimeMapper
    {
        List<OvertimeModel> MapOvertime(IList<OvertimeEntryOvertimeEntryV1> overtimes);
        List<OvertimeModel> MapOvertime(IList<SolveZoOvertimeV1> overtimes);
        List<OvertimeModel> MapOvertime(IList<OvertimeEntry> overtimes);
        List<OvertimeModel> MapOvertime(IList<EmployeeAccessOvertimeDto> overtimes);
    }
}
