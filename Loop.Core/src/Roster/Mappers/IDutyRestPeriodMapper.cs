/*
 * Maps rest period information from the roster payload into the app's RestPeriod list.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;
using System.Collections.Generic;

namespace Loop.Core.Roster.Mappers
{
    public interface IDutyRestPeriodMapper
    {
        List<RestPeriod> MapRestPeriods(IList<SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1> restPeriods);
    }
}
