/*
 * Converts pay-period confirmation data objects into contract objects, and builds a sorted roster
 * item list for one posting. The single-confirmation mapper is used by the list mapper, which both
 * wrapper mappers call. A null wrapper input gives null, but a null list gives an empty list. The
 * roster method has the duty mapper convert each source item, merges and sorts the results,
 * applies app-feature limitations to every item, and then sets header visibility and person
 * details on duties in their sorted order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Features;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.PersonPayPeriodConfirmations;
using Loop.Core.Roster.Models.Users;
using Loop.Core.Roster.Services;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class PersonPayPeriodConfirmationsMapper : IPersonPayPeriodConfirmationsMapper
    {
        private readonly IDutyMapper _dutyMapper;
        private readonly IRosterItemAppFeatureService _rosterItemAppFeatureService;
        private readonly IDateTimeService _dateTimeService;

        public PersonPayPeriodConfirmationsMapper(IDutyMapper dutyMapper, IRosterItemAppFeatureService rosterItemAppFeatureService, IDateTimeService dateTimeService)
        {
            _dutyMapper = dutyMapper;
            _rosterItemAppFeatureService = rosterItemAppFeatureService;
            _dateTimeService = dateTimeService;
        }
        
        /// <summary>
        /// A null input gives null, so a list mapped through this method keeps a null entry
        /// wherever its source list had a null element.
        /// </summary>
        public PersonPayPeriodConfirmationContract MapPersonPayPeriodConfirmation(PersonPayPeriodConfirmationDto personConfirmationDto)
        {
            if (personConfirmationDto == null)
            {
                return null;
            }

            // IsAgreed and IsDisagreed come from exact, case-sensitive string matches. Any other
            // state, such as "Pending" or "agreed", leaves both false. The period text is built
            // from the start and end dates together by the date-time service.
            return new PersonPayPeriodConfirmationContract()
            {
                PersonPayPeriodConfirmationID = personConfirmationDto.PersonPayPeriodConfirmationID,
                PostingTitle = personConfirmationDto.PostingTitle,
                PostingId = personConfirmationDto.PostingId,
                ConfirmationState = personConfirmationDto.ConfirmationState,
                StartDate = personConfirmationDto.StartDate,
                EndDate = personConfirmationDto.EndDate,
                WorkContractName = personConfirmationDto.WorkContractName,
                IsDisagreed = personConfirmationDto.ConfirmationState == "Disagreed",
                IsAgreed = personConfirmationDto.ConfirmationState == "Agreed",
                StartEndDatePeriod = _dateTimeService.GetShortDateTimeWithShortMonthName(personConfirmationDto.StartDate, personConfirmationDto.EndDate)
            };
        }

        public PersonPayPeriodConfirmationsContract MapPersonPayPeriodConfirmations(PersonPayPeriodConfirmationsDto personConfirmationsDto)
        {
            if (personConfirmationsDto == null)
            {
                return null;
            }

            return new PersonPayPeriodConfirmationsContract()
            {
                PersonPayPeriodConfirmations = MapPersonPayPeriodConfirmationsList(personConfirmationsDto.PersonPayPeriodConfirmations)
            };
        }

        /// <summary>
        /// Gives the same contract type and list mapping as the current-confirmations mapper, so
        /// the result alone does not show whether the data was historical.
        /// </summary>
        public PersonPayPeriodConfirmationsContract MapHistoricalPersonPayPeriodConfirmations(PersonHistoricalPayPeriodConfirmationsDto personConfirmationsDto)
        {
            if (personConfirmationsDto == null)
            {
                return null;
            }

            return new PersonPayPeriodConfirmationsContract()
            {
                PersonPayPeriodConfirmations = MapPersonPayPeriodConfirmationsList(personConfirmationsDto.PersonPayPeriodConfirmations)
            };
        }

        public List<PersonPayPeriodConfirmationContract> MapPersonPayPeriodConfirmationsList(List<PersonPayPeriodConfirmationDto> personConfirmationListDto)
        {
            if (personConfirmationListDto == null)
            {
                // Returns an empty list rather than null, so a wrapper built by either mapper
                // above never has a null confirmation list.
                return new List<PersonPayPeriodConfirmationContract> { };
            }

            return personConfirmationListDto.Select(MapPersonPayPeriodConfirmation).ToList();
        }

        public PersonHistoricalPayPeriodConfirmationsDateRangeContract MapPersonHistoricalPayPeriodConfirmationsDateRange(PersonHistoricalPayPeriodConfirmationsDateRangeDto historicalPayPeriodConfirmationDateRangeDto)
        {
            if (historicalPayPeriodConfirmationDateRangeDto == null)
            {
                return null;
            }

            // Copies ValidFrom and ValidTo from the range nested inside the data object.
            return new PersonHistoricalPayPeriodConfirmationsDateRangeContract()
            {
                ValidFrom = historicalPayPeriodConfirmationDateRangeDto.PersonHistoricalPayPeriodConfirmationsDateRange.ValidFrom,
                ValidTo = historicalPayPeriodConfirmationDateRangeDto.PersonHistoricalPayPeriodConfirmationsDateRange.ValidTo
            };
        }
        
        /// <summary>
        /// Only the roster's duty assignments are filtered by postingId. Non-effectives and cloud
        /// staff duties are included whatever their posting.
        /// </summary>
        public IEnumerable<IRosterItem> MapPersonPayPeriodConfirmationsRoster(int postingId, LoopRoster personalRoster, RosterUserDetails userDetails, DateTime date, AppFeatures appFeatures, CalendarDay calendarDay, bool useLocation, List<Duty> cloudStaffDutyAssignment = null)
        {
            var rosterItems = new List<IRosterItem>();

            // A null roster or a null collection gives an empty list, so the AddRange calls below
            // never receive null.
            var dutyAssignments = personalRoster?.DutyAssignments?.Where(x => x.PostingId == postingId)
                .Select(x => _dutyMapper.MapAssignedDuty(x, appFeatures, useLocation))
                .ToList() ?? new List<IRosterItem>();
            
            var nonEffectives =  personalRoster?.NonEffectives?.Select(x => _dutyMapper.MapNonEffective(x)).ToList() ?? new List<NonEffectiveForPerson>();
            var cloudStaffDutyAssignments = cloudStaffDutyAssignment?.Select(x => _dutyMapper.MapCloudStaffAssignedDuty(x, appFeatures)).ToList() ?? new List<IRosterItem>();
            // Non-effectives are cast to IRosterItem and passed with false to the duty mapper. Its
            // returned list, not the original one, is what gets added.
            var nonEffectivesWithAdjustedMultiDays = _dutyMapper.AddNonEffectiveMultiDays(nonEffectives.Cast<IRosterItem>().ToList(), false);

            rosterItems.AddRange(dutyAssignments);
            rosterItems.AddRange(nonEffectivesWithAdjustedMultiDays);
            rosterItems.AddRange(cloudStaffDutyAssignments);
            // OrderPriority comes before date, so a priority-1 item on Tuesday sorts ahead of a
            // priority-2 item on Monday. Items with equal priority are ordered by Date, then
            // StartDate, then EndDate.
            rosterItems = rosterItems.OrderBy(x => x.OrderPriority).ThenBy(x => x.Date).ThenBy(x => x.StartDate).ThenBy(x => x.EndDate).ToList();

            // Starting from the minimum date makes the first duty show a header, unless its own
            // date is that minimum.
            DateTime previousRosterItemDate = DateTime.MinValue.Date;

            foreach (var rosterItem in rosterItems)
            {
                // Limitations are set on every item, not only on duties.
                _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(rosterItem, appFeatures);
                switch (rosterItem)
                {
                    case DutyModel duty:
                        // Only duties update the tracked date, so non-duty items in between don't
                        // affect it. For example, duties on Mon, Mon and Tue get true, false and
                        // true. A date can get a second header if it appears again after a
                        // different priority block.
                        duty.IsHeaderVisible = rosterItem.Date.Date != previousRosterItemDate;
                        // With null userDetails, both parts are null and the concatenation yields
                        // a single space, not null.
                        duty.PersonName = userDetails?.FirstName + " " + userDetails?.Surname;
                        duty.PersonId = userDetails?.PersonId;
                        previousRosterItemDate = rosterItem.Date.Date;
                        break;
                }
            }
            return rosterItems;
        }
    }
}
