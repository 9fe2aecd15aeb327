/*
 * Declares how personal roster data becomes view models. Newsfeed duties become timeline duty
 * models. Either a rostering response or roster items that are already built becomes a calendar
 * month. A week's roster becomes roster items, and the hours, norm period and session period
 * balance DTOs become contracts.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Models.Users;
using AppFeatures = Loop.Core.Features.AppFeatures;
using Duty = Loop.Core.Roster.Dto.CloudStaffModels.Duty;

namespace Loop.Core.Roster.Mappers
{
    public interface IPersonalRosterMapper
    {
        IEnumerable<DutyModel> MapTimelineDuties(
            SolveZoNewsfeedDutiesODataSolveZoNewsfeedDutiesODataV1 newsfeedResponse, AppFeatures appFeatures);

        /// <summary>
        /// This overload and the next one both build a CalendarMonth for a from-to range and target
        /// month. This one starts from the raw rostering response.
        /// </summary>
        CalendarMonth MapPersonalRoster(
            SolveZoRosteringODataSolveZoRosteringODataV1 myRoster,
            DateTime from,
            DateTime to,
            DateTime targetMonth,
            PersonalRosterFilter personalRosterFilter,
            AppFeatures appFeatures);

        /// <summary>
        /// Takes an array of sequences whose element type matches what MapPersonalRosterForWeek
        /// returns. It also takes the same range, target month, filter and features as the other
        /// overload.
        /// </summary>
        CalendarMonth MapPersonalRoster(IEnumerable<IRosterItem>[] rosterItems,
            DateTime from,
            DateTime to,
            DateTime targetMonth,
            PersonalRosterFilter personalRosterFilter,
            AppFeatures appFeatures);

        /// <summary>
        /// Duty here is the cloud staff Duty through the alias above. csDutyAssignment defaults to
        /// null, so it can be omitted when there are no cloud staff duties.
        /// </summary>
        IEnumerable<IRosterItem> MapPersonalRosterForWeek(LoopRoster personalRoster,
            RosterUserDetails userDetails,
            DateTime from,
            PersonalRosterFilter personalRosterFilter,
            AppFeatures appFeatures,
            CalendarDay calendarDay,
            bool useLocation,
            List<Duty> csDutyAssignment = null);

        /// <summary>
        /// Returns an ObservableCollection rather than a plain list, so the result raises change
        /// notifications when its items change.
        /// </summary>
        ObservableCollection<NetHoursBalanceContract> MapNetHoursLeft(PersonHoursBalancesDto netHoursLeftDto);

        NormPeriodBalancesContract MapNormPeriodBalances(NormPeriodBalancesDto normPeriodBalancesDto);

        List<PASessionPeriodBalanceContract> MapSessionPeriodBalances(
            List<PASessionPeriodBalanceDto> sessionPeriodBalanceDtos);
    }
}
