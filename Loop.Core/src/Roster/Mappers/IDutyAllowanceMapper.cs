/*
 * Normalises allowances from three different payload shapes into one AllowanceModel list, so
 * callers read allowances the same way whatever the source.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;
using System.Collections.Generic;

namespace Loop.Core.Roster.Mappers
{
    public interface IDutyAllowanceMapper
    {
        List<AllowanceModel> MapAllowances(IList<AllowanceEntryAllowanceEntryV1> allowances);
        List<AllowanceModel> MapAllowances(IList<SolveZoAllowanceSolveZoAllowanceV1> allowances);
        List<AllowanceModel> MapAllowances(IList<AllowanceEntry> allowances);
    }
}
