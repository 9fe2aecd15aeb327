/*
 * Copies the start, end and duration of SolveZo rest period records into RestPeriod models. It
 * returns an empty list for a null input and a model with null fields for each null element.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class DutyRestPeriodMapper : IDutyRestPeriodMapper
    {
        public List<RestPeriod> MapRestPeriods(IList<SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1> restPeriods)
        {
            return restPeriods?.Select(restPeriod => new RestPeriod
            {
                StartTime = restPeriod?.StartTime,
                EndTime = restPeriod?.EndTime,
                Duration = restPeriod?.Duration
            }).ToList() ?? new List<RestPeriod>();
        }
    }
}
