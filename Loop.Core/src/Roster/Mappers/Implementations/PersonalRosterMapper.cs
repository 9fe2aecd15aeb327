/*
 * Turns roster data from backend responses into the models the app displays: a sorted timeline of
 * duties, a calendar month whose days each hold their own roster items, a flat per-person list for
 * a week, and formatted hour and session balances. The injected duty mapper converts individual
 * DTOs into roster items, the calendar service builds the month grid, and the app-feature service
 * sets limitations on items after they are mapped. Both month builders fill every day through a
 * private helper that selects items for that date, applies limitations and then calls Update with
 * the filter. The timeline and week lists are sorted by OrderPriority and then by date, and a
 * header flag is set on each item whose date differs from the one before it.
 */
using Loop.Core.Abstractions;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.ExternalCalendar;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Users;
using Loop.Core.Roster.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using AppFeatures = Loop.Core.Features.AppFeatures;
using Duty = Loop.Core.Roster.Dto.CloudStaffModels.Duty;

namespace Loop.Core.Roster.Mappers.Implementations
{
    using Loop.Core.Utilities;
    public class PersonalRosterMapper : IPersonalRosterMapper
    {
        private readonly ICalendarService _calendarService;
        private readonly IDutyMapper _dutyMapper;
        private readonly IRosterItemAppFeatureService _rosterItemAppFeatureService;
        private readonly IRosterCommonMapper _rosterCommonMapper;
        private readonly ILocalizationService _localizationService;
        public PersonalRosterMapper(
            ICalendarService calendarService, 
            IDutyMapper dutyMapper, 
            IRosterCommonMapper rosterCommonMapper,
            IRosterItemAppFeatureService rosterItemAppFeatureService,
            ILocalizationService localizationService)
        {
            _calendarService = calendarService;
            _dutyMapper = dutyMapper;
            _rosterItemAppFeatureService = rosterItemAppFeatureService;
            _rosterCommonMapper = rosterCommonMapper;
            _localizationService = localizationService;
        }

        /// <summary>
        /// Assigned duties and non-effectives from the newsfeed response are combined into one list
        /// ordered by OrderPriority and then Date; backlog items are never read. If any link in the
        /// response chain is null, the duty mapper receives null for that part.
        /// </summary>
        public IEnumerable<DutyModel> MapTimelineDuties(SolveZoNewsfeedDutiesODataSolveZoNewsfeedDutiesODataV1 newsfeedResponse, AppFeatures appFeatures)
        {
            var dutyModels = new List<DutyModel>();
            var assignments = newsfeedResponse?.AssignmentsNewsfeed?.SolveZoAssignedDutyDetailsOData;
            var nonEffectives = newsfeedResponse?.NonEffectivesNewsfeed?.SolveZoNonEffectivesOData;

            //NOTE: backlog does not get mapped
            dutyModels = dutyModels
                .Concat(_dutyMapper.MapAssignedDuties(assignments))
                .Concat(_dutyMapper.MapNonEffective(nonEffectives))
                .OrderBy(x => x.OrderPriority)
                .ThenBy(x => x.Date)
                .ToList();

            // Starting from DateTime.MinValue means the first item shows its header unless its
            // start date is that minimum date.
            var previousDate = DateTime.MinValue.Date;


            foreach (var dutyModel in dutyModels)
            {
                _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(dutyModel, appFeatures);

                // The header test uses StartDate, but the sort uses OrderPriority first, so one
                // date can appear in separate runs. For example, the sequence (priority 1, the
                // 5th), (priority 2, the 3rd), (priority 2, the 5th) gives headers true, true,
                // true.
                dutyModel.IsHeaderVisible = dutyModel.StartDate.Date != previousDate;
                previousDate = dutyModel.StartDate.Date;
            }

            return dutyModels;
        }

        //OLDER: this is using the old SolvezoRostering endpoint (see v1).
        public CalendarMonth MapPersonalRoster(SolveZoRosteringODataSolveZoRosteringODataV1 myRoster, DateTime from, DateTime to, DateTime targetMonth, PersonalRosterFilter personalRosterFilter, AppFeatures appFeatures)
        {
            var calendarMonths = _calendarService.GetCalendarMonths(from, to);
            // Only the month number is compared, not the year. If from and to span more than a
            // year, the first month with a matching number is used.
            var calendarMonth = calendarMonths?.FirstOrDefault(x => x.Date.Month == targetMonth.Month);
            var month = calendarMonth;

            // If no month matches, or the calendar service returns null, the result is null and no
            // days are mapped.
            if (month == null)
                return calendarMonth;

            month.Weeks.ForEach(week =>
            {
                week.LeavePercentage = new Random().Next(1, 101);
                week.Days.ForEach(day => 
                {
                    // The filter and app features must be set on the day before its items are
                    // mapped, because the day helper reads calendarDay.AppFeatures rather than the
                    // appFeatures argument.
                    day.PersonalRosterFilterSettings = personalRosterFilter;
                    day.AppFeatures = appFeatures;
                    day.PersonalRosterItems = MapPersonalRosterItems(myRoster, day, personalRosterFilter, appFeatures);
                    // The bank-holiday flag comes from the mapped items, so it can only be set
                    // after PersonalRosterItems has been assigned.
                    day.IsBankHoliday = day.PersonalRosterItems.HasPublicHoliday;
                });
            });

            return calendarMonth;
        }

        /// <summary>
        /// Maps the personal roster for the target month from the roster items of each week.
        /// </summary>
        public CalendarMonth MapPersonalRoster(IEnumerable<IRosterItem>[] rosterItemsForEachWeek, DateTime from, DateTime to, DateTime targetMonth, PersonalRosterFilter personalRosterFilter, AppFeatures appFeatures)
        {
            // The same month lookup applies here: the match is on month number only, so a null
            // result is possible.
            var calendarMonths = _calendarService.GetCalendarMonths(from, to);
            var calendarMonth = calendarMonths?.FirstOrDefault(x => x.Date.Month == targetMonth.Month);
            var month = calendarMonth;

            var rosterItems = new List<IRosterItem>();

            // The array and each week entry must be non-null, because foreach and ToList are
            // called on them directly.
            foreach (var rosterItemEnumerable in rosterItemsForEachWeek)
            {
                rosterItems.AddRange(rosterItemEnumerable.ToList());
            }

            // Multi-day non-effectives are added once, over the items of all weeks combined, and
            // every day below selects from the result.
            rosterItems = _dutyMapper.AddNonEffectiveMultiDays(rosterItems);

            // When no month matches, the null-conditional call skips the day loop. The items above
            // are still gathered, and null is returned.
            month?.Weeks.ForEach(week =>
            {
                week.LeavePercentage = new Random().Next(1, 101);
                week.Days.ForEach(day =>
                {
                    day.PersonalRosterFilterSettings = personalRosterFilter;
                    day.AppFeatures = appFeatures;
                    // Each day reads the same shared list and keeps only the items whose date and
                    // type match that day.
                    day.PersonalRosterItems = MapPersonalRosterItems(rosterItems, day, personalRosterFilter);
                    day.IsBankHoliday = day.PersonalRosterItems.HasPublicHoliday;
                });
            });

            return calendarMonth;
        }

        /// <summary>
        /// Maps one person's assignments, requests, non-effectives and cloud-staff duties into a
        /// single sorted list. Any missing collection on personalRoster, or a null cloud-staff
        /// list, contributes an empty list instead.
        /// </summary>
        public IEnumerable<IRosterItem> MapPersonalRosterForWeek(
            LoopRoster personalRoster, 
            RosterUserDetails userDetails, 
            DateTime from, 
            PersonalRosterFilter personalRosterFilter, 
            AppFeatures appFeatures,
            CalendarDay calendarDay,
            bool useLocation,
            List<Duty> cloudStaffDutyAssignemnt = null)
        {
            var sortedPersonalRoster = new List<IRosterItem>();

            var rosterDutyAssignments = personalRoster?.DutyAssignments?.Select(x => _dutyMapper.MapAssignedDuty(x, appFeatures, useLocation)).ToList() ?? new List<IRosterItem>();
            var rosterDutyRequests = personalRoster?.DutyRequests?.Select(x => _dutyMapper.MapDutyRequest(x)).ToList() ?? new List<IRosterItem>();
            // Non-effectives are mapped as NonEffectiveForPerson and then cast to IRosterItem, so
            // that AddNonEffectiveMultiDays can work on them before they join the other items.
            var rosterNonEffectives = personalRoster?.NonEffectives?.Select(x => _dutyMapper.MapNonEffective(x)).ToList() ?? new List<NonEffectiveForPerson>();
            var rosterExternalCalendarEventMapped = cloudStaffDutyAssignemnt?.Select(x => _dutyMapper.MapCloudStaffAssignedDuty(x, appFeatures))?.ToList() ?? new List<IRosterItem>();

            var nonEffectives = _dutyMapper.AddNonEffectiveMultiDays(rosterNonEffectives.Cast<IRosterItem>().ToList());

            // The sort keys are OrderPriority, then Date, StartDate and EndDate. LINQ OrderBy is
            // stable, so full ties keep the concatenation order: assignments, requests,
            // non-effectives, then cloud-staff duties.
            sortedPersonalRoster = sortedPersonalRoster
                .Concat(rosterDutyAssignments)
                .Concat(rosterDutyRequests)
                .Concat(nonEffectives)
                .Concat(rosterExternalCalendarEventMapped)
                .OrderBy(x => x.OrderPriority)
                .ThenBy(x => x.Date)
                .ThenBy(x=>x.StartDate)
                .ThenBy(x=>x.EndDate)
                .ToList();

            var previousDate = DateTime.MinValue.Date;


            // Every item gets its limitations set, but only DutyModel items get a header flag and
            // person details. previousDate advances only on those items, so other items do not
            // affect the header test.
            foreach (var item in sortedPersonalRoster)
            {
                _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(item, appFeatures);

                if (item is DutyModel dutyModel)
                {
                    dutyModel.IsHeaderVisible = item.Date.Date != previousDate;
                    // When userDetails is null, both operands are null and the concatenation
                    // yields a single space.
                    dutyModel.PersonName = userDetails?.FirstName + " " + userDetails?.Surname;
                    dutyModel.PersonId = userDetails?.PersonId;

                    previousDate = item.Date.Date;
                }
            }

            return sortedPersonalRoster;
        }

        //OLDER: this is using the old SolveZo rostering endpoint.
        private PersonalRosterItems MapPersonalRosterItems(SolveZoRosteringODataSolveZoRosteringODataV1 personalRoster, CalendarDay calendarDay, PersonalRosterFilter personalRosterFilter, AppFeatures appFeatures)
        {
            // Each collection is narrowed to entries whose start date, with the time dropped,
            // equals calendarDay.Date. A match therefore needs calendarDay.Date to be at midnight.
            // A null entry or a null start date never matches.
            var assignedDuties = personalRoster?.AssignedDutiesForPerson?.AssignedDuties?.Where(x => x?.DutyBasics?.DutyEssentials?.DutyTimes?.StartTime?.Date == calendarDay?.Date)?.ToList();
            var cancelledAssignments = personalRoster?.CancelledAssignments?.SolveZoAssignedDutyDetailsOData?.Where(x => x?.DutyBasics?.DutyEssentials?.DutyTimes?.StartTime?.Date == calendarDay?.Date)?.ToList();
            var deniedRequests = personalRoster?.DeniedRequestsForPerson?.DeniedDuties?.Where(x => x?.DutyTimes?.StartTime?.Date == calendarDay?.Date)?.ToList();
            var nonEffectives = personalRoster?.NonEffectivesForPerson?.NonEffectives?.Where(x => x?.Start?.Date == calendarDay?.Date)?.ToList();
            var availabilities = personalRoster?.Availabilities?.SolveZoAvailabilities?.Where(x => x?.Start?.Date == calendarDay?.Date)?.ToList();
            var unAvailabilities = personalRoster?.Unavailabilities?.SolveZoUnvailabilities?.Where(x => x?.Start?.Date == calendarDay?.Date)?.ToList();
            // HolidayDate is a string parsed with DateTime.Parse, so it is read using the current
            // culture's date format.
            var bankHolidays = personalRoster?.PublicHolidays?.Holidays?.Where(x => DateTime.Parse(x?.HolidayDate).Date == calendarDay?.Date)?.ToList();

            // Each filtered list is passed to the duty mapper. Only the first mapped public
            // holiday is kept for the day.
            var personalRosterItems = new PersonalRosterItems
            {
                AssignedDuties = _dutyMapper.MapAssignedDuties(assignedDuties),
                CancelledAssignments = _dutyMapper.MapCancelledAssignments(cancelledAssignments),
                DeniedDutyRequests = _dutyMapper.MapDeniedRequests(deniedRequests),
                NonEffective = _dutyMapper.MapNonEffective(nonEffectives),
                Availabilities = _dutyMapper.MapAvailabilities(availabilities),
                UnAvailabilities = _dutyMapper.MapUnAvailabilities(unAvailabilities),
                PublicHoliday = _dutyMapper.MapPublicHolidays(bankHolidays)?.FirstOrDefault(),
            };

            personalRosterItems.CalendarDay = calendarDay;

            //we don't need to call set limitations for holidays
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(personalRosterItems.AssignedDuties, calendarDay.AppFeatures, calendarDay);
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(personalRosterItems.CancelledAssignments, calendarDay.AppFeatures, calendarDay);
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(personalRosterItems.DeniedDutyRequests, calendarDay.AppFeatures, calendarDay);
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(personalRosterItems.NonEffective, calendarDay.AppFeatures, calendarDay);
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(personalRosterItems.Availabilities, calendarDay.AppFeatures, calendarDay);
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(personalRosterItems.UnAvailabilities, calendarDay.AppFeatures, calendarDay);

            // Update runs last, after the items are mapped and their limitations are set, so it
            // works on the finished lists with the given filter.
            personalRosterItems.Update(personalRosterFilter);

            return personalRosterItems;
        }

        /// <summary>
        /// Builds a day's items from the already-mapped list by date and RosterItemType. DistinctBy
        /// keeps the first item for each Id. Cast throws InvalidCastException if an item's type
        /// marker does not match its concrete class.
        /// </summary>
        private PersonalRosterItems MapPersonalRosterItems(List<IRosterItem> rosterItems, CalendarDay calendarDay, PersonalRosterFilter personalRosterFilter)
        {
            var personalRosterItems = new PersonalRosterItems
            {
                AssignedDuties = rosterItems?.Where(x => x.Date == calendarDay?.Date && x.RosterItemType == RosterItemType.AssignedDuty)?.DistinctBy(x => x.Id).Cast<AssignedDutyForPerson>().ToList(),
                CancelledAssignments = rosterItems?.Where(x => x.Date == calendarDay?.Date && x.RosterItemType == RosterItemType.CancelledAssignment)?.DistinctBy(x => x.Id).Cast<CancelledAssignmentForPerson>().ToList(),
                DeniedDutyRequests = rosterItems?.Where(x => x.Date == calendarDay?.Date && x.RosterItemType == RosterItemType.DeniedRequest)?.DistinctBy(x => x.Id).Cast<DeniedRequestForPerson>().ToList(),
                NonEffective = rosterItems?.Where(x => x.Date.Date == calendarDay?.Date.Date && x.RosterItemType == RosterItemType.NonEffective)?.DistinctBy(x => x.Id).Cast<NonEffectiveForPerson>().ToList(),
                Availabilities = rosterItems?.Where(x => x.Date == calendarDay?.Date && x.RosterItemType == RosterItemType.Availability)?.DistinctBy(x => x.Id).Cast<AvailabilityForPerson>().ToList(),
                UnAvailabilities = rosterItems?.Where(x => x.Date == calendarDay?.Date && x.RosterItemType == RosterItemType.UnAvailability)?.DistinctBy(x => x.Id).Cast<UnAvailabilityForPerson>().ToList(),
                PublicHoliday = rosterItems?.Where(x => x.Date == calendarDay?.Date && x.RosterItemType == RosterItemType.PublicHoliday)?.DistinctBy(x => x.Id).Cast<PublicHoliday>().FirstOrDefault(),
                CloudStaffAssignedDuties = rosterItems?.Where(x => x.Date == calendarDay?.Date && x.RosterItemType == RosterItemType.CloudStaffAssignedDuty)?.DistinctBy(x => x.Id).Cast<CloudStaffAssignedDutyForPerson>().ToList(),
                ExternalCalendarEvents = rosterItems?.Where(x => x.StartDate.Date == calendarDay?.Date && x.RosterItemType == RosterItemType.ExternalCalendarEvent).Cast<ExternalCalendarEventDutyModel>().ToList(),
                CalendarDay = calendarDay
            };

            //we don't need to call set limitations for holidays
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(personalRosterItems.AssignedDuties, calendarDay.AppFeatures, calendarDay);
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(personalRosterItems.CancelledAssignments, calendarDay.AppFeatures, calendarDay);
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(personalRosterItems.DeniedDutyRequests, calendarDay.AppFeatures, calendarDay);
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(personalRosterItems.NonEffective, calendarDay.AppFeatures, calendarDay);
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(personalRosterItems.Availabilities, calendarDay.AppFeatures, calendarDay);
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(personalRosterItems.UnAvailabilities, calendarDay.AppFeatures, calendarDay);
            // Unlike the older overload, cloud-staff duties and external calendar events also get
            // limitations set here.
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(personalRosterItems.CloudStaffAssignedDuties, calendarDay.AppFeatures, calendarDay);
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(personalRosterItems.ExternalCalendarEvents, calendarDay.AppFeatures, calendarDay);

            // Update is applied only after all lists and their limitations are in place.
            personalRosterItems.Update(personalRosterFilter);

            return personalRosterItems;
        }

        /// <summary>
        /// Zero balances are dropped. OrderByDescending on a bool puts substantive contracts first,
        /// then the rest follow by grade name. A null DTO or list yields an empty collection. The
        /// query is lazy and runs when the ObservableCollection copies it.
        /// </summary>
        public ObservableCollection<NetHoursBalanceContract> MapNetHoursLeft(PersonHoursBalancesDto netHoursLeftDto)
        {
            var netHoursLeftContracts = netHoursLeftDto?.PersonHoursBalances?.Where(x => x.Balance != 0).OrderByDescending(x => x.IsSubstantive).ThenBy(x => x.GradeName).Select(balance => MapPersonHoursBalance(balance));

            if (netHoursLeftContracts == null)
                return new ObservableCollection<NetHoursBalanceContract>();

            return new ObservableCollection<NetHoursBalanceContract>(netHoursLeftContracts);
        }

        private NetHoursBalanceContract MapPersonHoursBalance(PersonHoursBalanceDto personHoursBalanceDto)
        {
            // A null entry in the source list becomes a null element in the resulting collection.
            if (personHoursBalanceDto == null)
                return null;

            var netHoursBalanceContract = new NetHoursBalanceContract
            {
                ContractGradeName = personHoursBalanceDto.GradeName,
                BalanceDate = personHoursBalanceDto.BalanceDate.ToString("dd MMM"),
                PostingOrgUnitNames = string.Join(", ", personHoursBalanceDto.PostingOrgUnitNames)
            };

            var formatedHours = _rosterCommonMapper.FormatNetHoursDuration(personHoursBalanceDto.Balance);

            // A negative balance gets the translated "Over" suffix and a positive one gets "Left".
            // Zero cannot reach this point, because the caller filters it out.
            netHoursBalanceContract.Balance = personHoursBalanceDto.Balance < 0 ? formatedHours + " " + _localizationService.Translate("Over") : formatedHours + " " + _localizationService.Translate("Left");

            return netHoursBalanceContract;
        }

        /// <summary>
        /// A null DTO returns null. A null or empty period list returns a contract holding an empty
        /// collection instead.
        /// </summary>
        public NormPeriodBalancesContract MapNormPeriodBalances(NormPeriodBalancesDto normPeriodBalancesDto)
        {
            if (normPeriodBalancesDto == null)
                return null;

            var hasPeriodBalances = normPeriodBalancesDto.PersonHoursPeriodBalances != null && normPeriodBalancesDto.PersonHoursPeriodBalances.Any();

            return new NormPeriodBalancesContract
            {
                PersonHoursPeriodBalances = hasPeriodBalances ? MapNormPeriodBalanceContracts(normPeriodBalancesDto.PersonHoursPeriodBalances)
                                                              : new ObservableCollection<NormPeriodBalanceContract>()
            };
        }

        private ObservableCollection<NormPeriodBalanceContract> MapNormPeriodBalanceContracts(List<NormPeriodBalanceDto> personHoursPeriodBalances)
        {
            return new ObservableCollection<NormPeriodBalanceContract>(personHoursPeriodBalances.Select(personHoursPeriodBalance =>
            {
                return new NormPeriodBalanceContract
                {
                    GradeName = personHoursPeriodBalance.GradeName,
                    HoursPeriodBalances = personHoursPeriodBalance.HoursPeriodBalances.OrderBy(x => x.PeriodStart)
                                                                                      .Select(hoursPeriodBalance =>
                                                                                      {
                                                                                          // Convert.ToInt32 rounds to the nearest whole
                                                                                          // number, with halves going to the even number: 2.5
                                                                                          // becomes 2 and 3.5 becomes 4.
                                                                                          var formattedBalance = DateTimeHelpers.FormatHoursPeriodBalance(Convert.ToInt32(hoursPeriodBalance.Balance));

                                                                                          // In this method a positive balance gets "Over",
                                                                                          // while zero and negative balances get "Left".
                                                                                          var balance = (hoursPeriodBalance.Balance > 0) ? formattedBalance + " " + _localizationService.Translate("Over") : formattedBalance + " " + _localizationService.Translate("Left");

                                                                                          return new HoursPeriodBalanceContract
                                                                                          {
                                                                                              PeriodStart = hoursPeriodBalance.PeriodStart,
                                                                                              PeriodEnd = hoursPeriodBalance.PeriodEnd,
                                                                                              Balance = balance,
                                                                                              PeriodStartEnd = DateTimeHelpers.FormatToLocalizedPeriodStartEnd(hoursPeriodBalance.PeriodStart, hoursPeriodBalance.PeriodEnd)
                                                                                          };
                                                                                      })
                                                                                      .ToList()
                };
            }));
        }

        /// <summary>
        /// Returns an empty list for null or empty input. Each DTO's SessionPeriodBalances must not
        /// be null, because Select is called on it.
        /// </summary>
        public List<PASessionPeriodBalanceContract> MapSessionPeriodBalances(List<PASessionPeriodBalanceDto> sessionPeriodBalanceDtos)
        {
            if (sessionPeriodBalanceDtos == null || !sessionPeriodBalanceDtos.Any())
                return new List<PASessionPeriodBalanceContract>();

            return sessionPeriodBalanceDtos.Select(dto => new PASessionPeriodBalanceContract
            {
                ActivityCategoryName = dto.ActivityCategoryName,
                PASessionPeriodBalances = new ObservableCollection<SessionPeriodBalanceContract>(dto.SessionPeriodBalances.Select(sessionDto => 
                new SessionPeriodBalanceContract
                {
                    Balance = string.Format("{0} {1}", Math.Round(sessionDto.Balance, 3), _localizationService.Translate("PA")),

                    PeriodStart = sessionDto.PeriodStart,

                    PeriodEnd = sessionDto.PeriodEnd,

                    DutyRequestBalance = string.Format("{0} {1}", Math.Round(sessionDto.DutyRequestBalance, 3), _localizationService.Translate("PA")),

                    PeriodStartEnd = DateTimeHelpers.FormatToLocalizedShortDatePeriodStartEndWithDoubleDigitDays(sessionDto.PeriodStart, sessionDto.PeriodEnd),
                    
                    ProjectedBalance = CalculateProjectedBalance(Math.Round(sessionDto.Balance, 3), Math.Round(sessionDto.DutyRequestBalance, 3)) + " " + _localizationService.Translate("PA"),

                    ShouldRequestAndProjectedBalanceBeVisible = sessionDto.AllowRequestsOverRosterDemand,
                }).ToList())
            }).ToList();
        }

        /// <summary>
        /// The difference is rounded again to remove floating-point residue. For example, 0.3 minus
        /// 0.1 is 0.19999999999999998, which becomes 0.2.
        /// </summary>
        private string CalculateProjectedBalance(double balance, double dutyRequestBalance)
        {
            return string.Format("{0}", Math.Round(balance - dutyRequestBalance, 3));
        }
    }
}
