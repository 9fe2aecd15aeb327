/*
 * Declares one conversion from a base roster API response that wraps org units into RosterUnits.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Models.Unit;

namespace Loop.Core.Roster.Mappers
{
    public interface IUnitMapper
    {
        RosterUnits MapRosterUnits(RosterApiBaseResponse<SolveZoOrgUnitsFromTrust> orgUnitResponse);
    }
}
