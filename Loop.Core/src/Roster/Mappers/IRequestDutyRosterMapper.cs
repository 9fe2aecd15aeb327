/*
 * Declares conversions for requesting duties. Open roster info becomes grouped open rosters,
 * period info becomes a period model, and roster items within a date range become grouped duty
 * models.
 */
using System.Collections.Generic;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.RequestDuty;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers
{
    public interface IRequestDutyRosterMapper
    {
        IEnumerable<GroupedRequestDutyOpenRoster> MapOpenRosters(IList<LoopOpenRosterInfoForPosting> openRostersResponse);
        RequestDutyRosterPeriodInformation MapPeriodInfo(RosterPeriodInfo result);

        IEnumerable<GroupedDutyModel> MapRequestDuties(System.DateTime from, System.DateTime to, IEnumerable<IRosterItem> data, AppFeatures appFeatures);

        /// <summary>
        /// Differs from MapRequestDuties by taking a second sequence of roster items, dutyRequests,
        /// alongside the main data.
        /// </summary>
        IEnumerable<GroupedDutyModel> MapRequestDutiesOData(System.DateTime from, System.DateTime to, IEnumerable<IRosterItem> data, IEnumerable<IRosterItem> dutyRequests, AppFeatures appFeatures);
    }
}
