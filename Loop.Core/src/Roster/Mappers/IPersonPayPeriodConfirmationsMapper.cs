/*
 * Declares conversions from pay period confirmation DTOs, whether single, listed, current or
 * historical, into contracts. It also declares one method that builds roster items for a posting
 * from a personal roster and user details.
 */
using System.Collections.Generic;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Team;
using Loop.Core.Features;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Users;
using Loop.Core.Roster.Models.PersonPayPeriodConfirmations;

namespace Loop.Core.Roster.Mappers
{
    public interface IPersonPayPeriodConfirmationsMapper
    {
        PersonPayPeriodConfirmationContract MapPersonPayPeriodConfirmation(PersonPayPeriodConfirmationDto personConfirmationDto);
        List<PersonPayPeriodConfirmationContract> MapPersonPayPeriodConfirmationsList(List<PersonPayPeriodConfirmationDto> personConfirmationListDto);
        PersonPayPeriodConfirmationsContract MapPersonPayPeriodConfirmations(PersonPayPeriodConfirmationsDto personConfirmationsDto);
        /// <summary>
        /// Historical confirmations map to the same PersonPayPeriodConfirmationsContract as
        /// MapPersonPayPeriodConfirmations, so callers get one result type for both.
        /// </summary>
        PersonPayPeriodConfirmationsContract MapHistoricalPersonPayPeriodConfirmations(PersonHistoricalPayPeriodConfirmationsDto personConfirmationsDto);
        PersonHistoricalPayPeriodConfirmationsDateRangeContract MapPersonHistoricalPayPeriodConfirmationsDateRange(PersonHistoricalPayPeriodConfirmationsDateRangeDto historicalPayPeriodConfirmationDateRangeDto);

        /// <summary>
        /// cloudStaffDutyAssignment defaults to null, so callers with no cloud staff duties can
        /// leave it out. The calendar day and the useLocation flag are supplied with each call.
        /// </summary>
        IEnumerable<IRosterItem> MapPersonPayPeriodConfirmationsRoster(int postingId, LoopRoster personalRoster, RosterUserDetails userDetails, System.DateTime date, AppFeatures appFeatures, CalendarDay calendarDay, bool useLocation, List<Duty> cloudStaffDutyAssignment = null);
    }
}
