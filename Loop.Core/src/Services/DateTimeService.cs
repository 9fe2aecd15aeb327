/*
 * Supplies calendar and date helpers for roster screens: it lays each month out as a fixed
 * six-week, seven-day grid, splits a date range into ISO-numbered weeks, orders weekday initials,
 * and formats durations and date spans through the localization service. The grid depends on the
 * shared StartDayOfWeek property. CheckAndSetStartDayOfWeek sets it from the selected customer's
 * health-roster setting when awaited through SetStartDayOfWeekFromHealthRoster, and otherwise to
 * Monday or to StartDayOfRequestDutyWeek. GetWeekPeriodsForDateRange builds months through
 * GetCalendarDateRange and CreateRangedCalendarMonth, so the start day in effect when each grid is
 * computed decides where its weeks begin. Because this state lives on the instance, the last
 * caller to set it decides every later grid.
 */
using Loop.Core.Abstractions;
using Loop.Core.Common;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Services;
using Loop.Core.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Loop.Core.Services
{
    public class DateTimeService : IDateTimeService
    {
        /// <summary>
        /// Culture whose month and day nouns keep their capital letter in
        /// DateEndsInFormattedString; every other culture lowercases them.
        /// </summary>
        private const string GermanGermanyCultureName = "de-DE";
        private readonly ILocalizationService _localizationService;
        private readonly ICustomerService _customerService;
        private readonly IHealthRosterSettingsService _healthRosterSettingsService;

        /// <summary>
        /// Customer last fetched by CheckAndSetStartDayOfWeek; it is kept on the instance and
        /// passed to the health-roster settings lookup.
        /// </summary>
        private Customer _customer;
        private HealthRosterSettings _healthRosterSettings;

        public DateTimeService(
            ILocalizationService localizationService,
            ICustomerService customerService,
            IHealthRosterSettingsService healthRosterSettingsService)
        {
            _localizationService = localizationService;
            _customerService = customerService;
            _healthRosterSettingsService = healthRosterSettingsService;
        }

        /// <summary>
        /// Six weeks of seven days (42 cells) fit any month whatever weekday it starts on, since at
        /// most 6 leading days plus 31 days is 37; GetCalendarDateRange(DateTime) relies on this
        /// span.
        /// </summary>
        public int WeeksInCalendarMonth { get; } = 6;

        public int DaysInCalendarWeek { get; } = 7;

        // For first day of week in calendar
        public int StartDayOfWeek { get; set; } = (int)DayOfWeek.Monday;

        // For first day of week of duty periods in request duty service
        public int StartDayOfRequestDutyWeek { get; set; } = (int)DayOfWeek.Monday;

        public List<string> Months { get; set; }

        public List<string> Years { get; set; }

        /// <summary>
        /// Returns the ISO 8601 week number. Mondays to Wednesdays are moved forward three days,
        /// onto the Thursday to Saturday of the same week, before the invariant calendar is asked.
        /// The calendar's FirstFourDayWeek rule counts relative to the date's own year, so on its
        /// own it can give 52 or 53 for a late-December Monday that ISO puts in week 1 of the next
        /// year. After the shift, the week follows the year that holds its Thursday.
        /// </summary>
        public int GetWeekOfYear(DateTime date)
        {
            var day = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(date);

            if (day >= DayOfWeek.Monday && day <= DayOfWeek.Wednesday)
            {
                date = date.AddDays(3);
            }

            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        public DateTime GetFirstDayOfWeek(DateTime date, DayOfWeek dayOfWeek)
        {
            return DateTimeHelpers.GetFirstDayOfWeek(date, dayOfWeek);
        }

        /// <summary>
        /// Splits from..to into weeks keyed by ISO week number. Each value holds seven consecutive
        /// dates starting on the week's first grid day, and the edge weeks are trimmed to the
        /// range. Only the week number identifies a week, so for a range longer than a year the
        /// repeated numbers collapse into whichever week was found first.
        /// </summary>
        public IDictionary<int, List<DateTime>> GetWeekPeriodsForDateRange(
            DateTime from,
            DateTime to,
            bool isCallFromRequestDutyService = false)
        {
            var weekPeriods = new Dictionary<int, List<DateTime>>();
            var weekNumberOfDateFrom = GetWeekOfYear(from);
            var weekNumberOfDateTo = GetWeekOfYear(to);

            if (isCallFromRequestDutyService)
            {
                // For request duty callers the week starts on the weekday of from.
                // CreateRangedCalendarMonth copies this into StartDayOfWeek, so every grid week,
                // and therefore every period list, begins on that weekday.
                StartDayOfRequestDutyWeek = (int)from.DayOfWeek;
            }

            List<RangedCalendarMonth> calendarDateRange;
            try
            {
                // One month of margin on each side covers from's previous month through to's
                // month, because the upper bound is exclusive. This makes sure the weeks holding
                // from and to appear even when they begin in a neighbouring month's grid. Passing
                // false as the first flag makes each month reset StartDayOfWeek synchronously, to
                // Monday or to the request duty day, which replaces any customer setting.
                calendarDateRange = GetCalendarDateRange(from.AddMonths(-1), to.AddMonths(1), false, isCallFromRequestDutyService);
            }
            catch (ArgumentOutOfRangeException)
            {
                // AddMonths(-1) throws ArgumentOutOfRangeException when from lies in the first
                // month DateTime can hold; the range then begins at from's own month.
                calendarDateRange = GetCalendarDateRange(from, to.AddMonths(1), false, isCallFromRequestDutyService);
            }

            // Only each month's grid start is used. The six weeks below step from it in seven-day
            // strides, so neighbouring months produce overlapping weeks, and the key check drops
            // those.
            foreach (var month in calendarDateRange.Select(month => month.StartDate))
            {
                for (var i = 0; i < WeeksInCalendarMonth; i++)
                {
                    var weekStartingDate = month.AddDays(i * DaysInCalendarWeek);
                    var indexOfWeek = GetWeekOfYear(weekStartingDate);
                    bool isWeekNumberBetween;
                    // When from's week number is larger than to's, the range crosses a year end.
                    // For example, with weeks 52 to 2, a week qualifies if it is at or after 52 or
                    // at or before 2.
                    if (weekNumberOfDateFrom > weekNumberOfDateTo)
                    {
                        isWeekNumberBetween = indexOfWeek >= weekNumberOfDateFrom || indexOfWeek <= weekNumberOfDateTo;
                    }
                    else
                    {
                        isWeekNumberBetween = indexOfWeek >= weekNumberOfDateFrom && indexOfWeek <= weekNumberOfDateTo;
                    }

                    // The first month that produces a given week number wins; later copies from
                    // overlapping grids are skipped.
                    if (!weekPeriods.ContainsKey(indexOfWeek) && isWeekNumberBetween)
                    {
                        var newPeriodList = new List<DateTime>();
                        for (var j = 0; j < DaysInCalendarWeek; j++)
                        {
                            newPeriodList.Add(weekStartingDate.AddDays(j));
                        }

                        weekPeriods.Add(indexOfWeek, newPeriodList);
                    }
                }
            }

            // The first and last entries in enumeration order are treated as the range's edge
            // weeks; ElementAt(0) throws when no week qualified.
            var firstWeekPeriod = weekPeriods.ContainsKey(weekPeriods.ElementAt(0).Key)
                ? weekPeriods.ElementAt(0).Key
                : default(int?);
            var lastWeekPeriod = weekPeriods.ContainsKey(weekPeriods.ElementAt(weekPeriods.Count - 1).Key)
                ? weekPeriods.ElementAt(weekPeriods.Count - 1).Key
                : default(int?);

            // A single week must be clipped at both ends; for example, a Tuesday-to-Thursday range
            // inside one week leaves three dates.
            if (weekPeriods.Count == 1 && firstWeekPeriod.HasValue)
            {
                weekPeriods[firstWeekPeriod.Value] =
                    weekPeriods[firstWeekPeriod.Value].Where(x => x.Date >= from.Date && x.Date <= to.Date)
                        .ToList();
            }
            else if (weekPeriods.Count > 1 && firstWeekPeriod.HasValue && lastWeekPeriod.HasValue)
            {
                // With several weeks only the edge weeks need trimming, since every inner week
                // lies wholly inside the range.
                weekPeriods[firstWeekPeriod.Value] = weekPeriods[firstWeekPeriod.Value].Where(x => x.Date >= from.Date)
                    .ToList();
                weekPeriods[lastWeekPeriod.Value] = weekPeriods[lastWeekPeriod.Value].Where(x => x.Date <= to.Date)
                    .ToList();
            }

            if (isCallFromRequestDutyService)
            {
                // Trimming can leave an edge week with no dates, for example a last week that
                // starts later in to's ISO week than to itself. Request duty callers therefore get
                // only the weeks that still have dates.
                return weekPeriods.Where(weekPeriod => weekPeriod.Value.Count > 0).ToDictionary(weekPeriod => weekPeriod.Key, weekPeriod => weekPeriod.Value);
            }

            return weekPeriods;
        }

        /// <summary>
        /// Returns one grid per calendar month, from dateFrom's month up to but not including
        /// dateTo's month, or just dateFrom's month when both fall in the same month. For example,
        /// January to March gives January and February. A dateTo in an earlier month gives a
        /// negative count, so the loop never runs and the list is empty.
        /// </summary>
        public List<RangedCalendarMonth> GetCalendarDateRange(
            DateTime dateFrom,
            DateTime dateTo,
            bool isCallFromPersonalRosterOrCalendarService = false,
            bool isCallFromRequestDutyService = false)
        {
            var firstMonth = new DateTime(dateFrom.Year, dateFrom.Month, 1);
            var rangedCalendarMonths = new List<RangedCalendarMonth>();

            // Whole-month difference that ignores the day: the year difference times 12 plus the
            // month difference, so December to the following January counts 1.
            var months = ((dateTo.Year - dateFrom.Year) * 12) + dateTo.Month - dateFrom.Month;
            if (months == 0)
            {
                var rangedCalendarMonth =
                    this.CreateRangedCalendarMonth(firstMonth, isCallFromPersonalRosterOrCalendarService, isCallFromRequestDutyService);
                rangedCalendarMonths.Add(rangedCalendarMonth);
            }
            else
            {
                for (var i = 0; i < months; i++)
                {
                    RangedCalendarMonth rangedCalendarMonth = this.CreateRangedCalendarMonth(firstMonth.AddMonths(i), isCallFromPersonalRosterOrCalendarService, isCallFromRequestDutyService);
                    rangedCalendarMonths.Add(rangedCalendarMonth);
                }
            }

            return rangedCalendarMonths;
        }

        /// <summary>
        /// Sets StartDayOfWeek for the next grid. The customer path awaits two services and maps
        /// the stored weekday name, falling back to Monday when there is no customer, no setting or
        /// an unrecognised name. The other path contains no await, so it finishes before the task
        /// is returned; CreateRangedCalendarMonth depends on this when it discards that task.
        /// </summary>
        private async Task CheckAndSetStartDayOfWeek(bool isCallFromPersonalRosterOrCalendarService, bool isCallFromRequestDutyService = false)
        {
            if (isCallFromPersonalRosterOrCalendarService)
            {
                _customer = await _customerService.GetSelectedCustomerAsync();

                // ConfigureAwait(false) lets the rest of the method, including the StartDayOfWeek
                // assignment, resume on any thread.
                var roster = await _healthRosterSettingsService
                                  .GetHealthRosterSettingsAsync(_customer)
                                  .ConfigureAwait(false);

                // The null-conditional chain turns a missing level anywhere in the settings into
                // null, which leads to the Monday fallback.
                var startDayOfWeekHealthRoster = roster?.Data?.DefaultStartDayOfWeek?.SettingValue;

                if (_customer != null && startDayOfWeekHealthRoster != null)
                {
                    // The switch on a string compares case-sensitively against English day names;
                    // any other spelling hits the default.
                    switch (startDayOfWeekHealthRoster)
                    {
                       case "Monday":
                            StartDayOfWeek = (int)DayOfWeek.Monday;
                            break;
                       case "Tuesday":
                            StartDayOfWeek = (int)DayOfWeek.Tuesday;
                            break;
                       case "Wednesday":
                            StartDayOfWeek = (int)DayOfWeek.Wednesday;
                            break;
                       case "Thursday":
                            StartDayOfWeek = (int)DayOfWeek.Thursday;
                            break;
                       case "Friday":
                            StartDayOfWeek = (int)DayOfWeek.Friday;
                            break;
                        case "Saturday":
                            StartDayOfWeek = (int)DayOfWeek.Saturday;
                            break;
                        case "Sunday":
                            StartDayOfWeek = (int)DayOfWeek.Sunday;
                            break;
                        default:
                            StartDayOfWeek = (int)DayOfWeek.Monday;
                            break;
                    }
                }
                else
                {
                    StartDayOfWeek = (int)DayOfWeek.Monday;
                }
            }
            else
            {
                // Non-customer callers get the request duty start day when flagged and Monday
                // otherwise. This branch is what overrides a customer setting whenever such a
                // caller builds a grid.
                StartDayOfWeek = isCallFromRequestDutyService ? StartDayOfRequestDutyWeek : (int)DayOfWeek.Monday;
            }
        }

        /// <summary>
        /// Returns seven entries in display order, beginning at StartDayOfWeek and wrapping round
        /// the week. Saturday and Sunday are flagged as weekend days, and each initial is
        /// translated from its "&lt;Day&gt;Initials" resource key. StartDayOfWeek is a public int,
        /// so any value outside 0 to 6 falls to the default and is laid out as a Monday start.
        /// </summary>
        public List<DayOfWeekInitial> GetDaysOfWeekInitialsOrder()
        {
            var weekDayinitials = new List<DayOfWeekInitial>();
            switch (StartDayOfWeek)
            {
                case (int)DayOfWeek.Monday:
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Monday", Initial = _localizationService.Translate("MondayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Tuesday", Initial = _localizationService.Translate("TuesdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Wednesday", Initial = _localizationService.Translate("WednesdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Thursday", Initial = _localizationService.Translate("ThursdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Friday", Initial = _localizationService.Translate("FridayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Saturday", Initial = _localizationService.Translate("SaturdayInitials"), IsWeekendDay = true });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Sunday", Initial = _localizationService.Translate("SundayInitials"), IsWeekendDay = true });
                    break;
                case (int)DayOfWeek.Sunday:
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Sunday", Initial = _localizationService.Translate("SundayInitials"), IsWeekendDay = true });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Monday", Initial = _localizationService.Translate("MondayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Tuesday", Initial = _localizationService.Translate("TuesdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Wednesday", Initial = _localizationService.Translate("WednesdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Thursday", Initial = _localizationService.Translate("ThursdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Friday", Initial = _localizationService.Translate("FridayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Saturday", Initial = _localizationService.Translate("SaturdayInitials"), IsWeekendDay = true });
                    break;
                case (int)DayOfWeek.Tuesday:
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Tuesday", Initial = _localizationService.Translate("TuesdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Wednesday", Initial = _localizationService.Translate("WednesdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Thursday", Initial = _localizationService.Translate("ThursdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Friday", Initial = _localizationService.Translate("FridayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Saturday", Initial = _localizationService.Translate("SaturdayInitials"), IsWeekendDay = true });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Sunday", Initial = _localizationService.Translate("SundayInitials"), IsWeekendDay = true });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Monday", Initial = _localizationService.Translate("MondayInitials"), IsWeekendDay = false });
                    break;
                case (int)DayOfWeek.Wednesday:
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Wednesday", Initial = _localizationService.Translate("WednesdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Thursday", Initial = _localizationService.Translate("ThursdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Friday", Initial = _localizationService.Translate("FridayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Saturday", Initial = _localizationService.Translate("SaturdayInitials"), IsWeekendDay = true });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Sunday", Initial = _localizationService.Translate("SundayInitials"), IsWeekendDay = true });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Monday", Initial = _localizationService.Translate("MondayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Tuesday", Initial = _localizationService.Translate("TuesdayInitials"), IsWeekendDay = false });
                    break;
                case (int)DayOfWeek.Thursday:
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Thursday", Initial = _localizationService.Translate("ThursdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Friday", Initial = _localizationService.Translate("FridayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Saturday", Initial = _localizationService.Translate("SaturdayInitials"), IsWeekendDay = true });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Sunday", Initial = _localizationService.Translate("SundayInitials"), IsWeekendDay = true });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Monday", Initial = _localizationService.Translate("MondayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Tuesday", Initial = _localizationService.Translate("TuesdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Wednesday", Initial = _localizationService.Translate("WednesdayInitials"), IsWeekendDay = false });
                    break;
                case (int)DayOfWeek.Friday:
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Friday", Initial = _localizationService.Translate("FridayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Saturday", Initial = _localizationService.Translate("SaturdayInitials"), IsWeekendDay = true });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Sunday", Initial = _localizationService.Translate("SundayInitials"), IsWeekendDay = true });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Monday", Initial = _localizationService.Translate("MondayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Tuesday", Initial = _localizationService.Translate("TuesdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Wednesday", Initial = _localizationService.Translate("WednesdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Thursday", Initial = _localizationService.Translate("ThursdayInitials"), IsWeekendDay = false });
                    break;
                case (int)DayOfWeek.Saturday:
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Saturday", Initial = _localizationService.Translate("SaturdayInitials"), IsWeekendDay = true });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Sunday", Initial = _localizationService.Translate("SundayInitials"), IsWeekendDay = true });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Monday", Initial = _localizationService.Translate("MondayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Tuesday", Initial = _localizationService.Translate("TuesdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Wednesday", Initial = _localizationService.Translate("WednesdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Thursday", Initial = _localizationService.Translate("ThursdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Friday", Initial = _localizationService.Translate("FridayInitials"), IsWeekendDay = false });
                    break;
                default:
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Monday", Initial = _localizationService.Translate("MondayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Tuesday", Initial = _localizationService.Translate("TuesdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Wednesday", Initial = _localizationService.Translate("WednesdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Thursday", Initial = _localizationService.Translate("ThursdayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Friday", Initial = _localizationService.Translate("FridayInitials"), IsWeekendDay = false });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Saturday", Initial = _localizationService.Translate("SaturdayInitials"), IsWeekendDay = true });
                    weekDayinitials.Add(new DayOfWeekInitial { FullName = "Sunday", Initial = _localizationService.Translate("SundayInitials"), IsWeekendDay = true });
                    break;
            }

            return weekDayinitials;
        }

        /// <summary>
        /// Returns the start day set last, which is the customer's setting once
        /// SetStartDayOfWeekFromHealthRoster has completed.
        /// </summary>
        public DayOfWeek GetStartDayOfWeekFromHealthRoster()
        {
            return (DayOfWeek)StartDayOfWeek;
        }

        /// <summary>
        /// Awaiting this before building grids applies the customer's health-roster start day. A
        /// later CreateRangedCalendarMonth call with its first flag false resets it.
        /// </summary>
        public async Task SetStartDayOfWeekFromHealthRoster()
        {
            await CheckAndSetStartDayOfWeek(true);
        }

        public RangedCalendarMonth CreateRangedCalendarMonth(
            DateTime date,
            bool isCallFromPersonalRosterOrCalendarService = false,
            bool isCallFromRequestDutyService = false)
        {
            // Calendar and personal roster callers await SetStartDayOfWeekFromHealthRoster before
            // building grids. With the first flag false, the start day is set synchronously before
            // the grid below is computed.
            if (!isCallFromPersonalRosterOrCalendarService)
            {
                _ = CheckAndSetStartDayOfWeek(false, isCallFromRequestDutyService);
            }

            (DateTime startDate, DateTime endDate) = this.GetCalendarDateRange(date);

            // TargetMonth keeps the requested date, while StartDate and EndDate span the 42-day
            // grid around it, which can reach into the previous and next months.
            return new RangedCalendarMonth { StartDate = startDate, EndDate = endDate, TargetMonth = date };
        }

        /// <summary>
        /// Moves date back to the nearest StartDayOfWeek on or before it, then forward so the span
        /// is exactly 42 days. Example with a Monday start and a Sunday date: 1 - 0 = 1 is
        /// positive, so the start index is 1 - 7 = -6, and the end index is 42 - 6 - 1 = 35. The
        /// grid then runs from the Monday six days earlier to 35 days later. A Monday date gives
        /// index 0 and a grid ending 41 days on.
        /// </summary>
        public Tuple<DateTime, DateTime> GetCalendarDateRange(DateTime date)
        {
            var firstDayOfMonth = StartDayOfWeek - (int)date.DayOfWeek;

            var firstDayIndex = firstDayOfMonth > 0
                ? firstDayOfMonth - DaysInCalendarWeek
                : firstDayOfMonth;

            // Math.Abs is valid here because the adjustment above always leaves firstDayIndex in
            // the range -6 to 0.
            var lastDayIndex = DaysInCalendarWeek * WeeksInCalendarMonth - Math.Abs(firstDayIndex) - 1;

            var startDate = date.AddDays(firstDayIndex);
            var endDate = date.AddDays(lastDayIndex);

            return new Tuple<DateTime, DateTime>(startDate, endDate);
        }


        /// <summary>
        /// Builds text from the helper's year, month and day split, shaped like "1 year, 2 months
        /// and 3 days" in English. Each unit word is singular or plural by its count and comes from
        /// localization keys. A part is left out when its count is 0 unless showZeroValues is set,
        /// so all-zero input with the flag off gives an empty string. The comma only ever comes
        /// before months and the translated "And" only before days, so years plus days read "1 year
        /// and 3 days".
        /// </summary>
        public string DateEndsInFormattedString(DateTime startDate, DateTime endDate, bool showZeroValues = false)
        {
            var yearsMessageBuilder = new StringBuilder();
            var (years, months, days) = DateTimeHelpers.GetYearsMonthsDaysDifference(startDate, endDate);

            if (years > 0 | showZeroValues)
            {
                // The year word is always lowercased, unlike the month and day words below, which
                // keep their capitals for de-DE.
                var time = years == 1 ? _localizationService.Translate("Year")?.ToLower() : _localizationService.Translate("Years")?.ToLower();
                yearsMessageBuilder.Append($"{years} {time}");
            }

            if (months > 0 | showZeroValues)
            {
                if (yearsMessageBuilder.Length > 0)
                {
                    yearsMessageBuilder.Append(", ");
                }

                var time = months == 1 ? _localizationService.Translate("Month") : _localizationService.Translate("Months");
                //// The German language has special rules for first letters of nouns.
                yearsMessageBuilder.Append($"{months} ");
                if (_localizationService.CultureInfo.Name != GermanGermanyCultureName)
                {
                    yearsMessageBuilder.Append(time.ToLower() ?? "");
                }
                else
                {
                    yearsMessageBuilder.Append(time ?? "");
                }
            }

            if (days > 0 | showZeroValues)
            {
                if (yearsMessageBuilder.Length > 0)
                {
                    // The connector before days is lowercased in every culture.
                    yearsMessageBuilder.Append(" " + _localizationService.Translate("And")?.ToLower() + " ");
                }

                var time = days == 1 ? _localizationService.Translate("Day") : _localizationService.Translate("Days");
                //// The German language has special rules for first letters of nouns.
                yearsMessageBuilder.Append($"{days} ");
                if (_localizationService.CultureInfo.Name != GermanGermanyCultureName)
                {
                    yearsMessageBuilder.Append(time.ToLower() ?? "");
                }
                else
                {
                    yearsMessageBuilder.Append(time ?? "");
                }
            }

            return yearsMessageBuilder.ToString();
        }

        /// <summary>
        /// Returns the parsed value for strings that TimeSpan.TryParse accepts under the current
        /// culture, such as "08:30", and defaultValue for null, empty or unparseable input.
        /// </summary>
        public TimeSpan GetTimeSpanFromString(string timeString, TimeSpan defaultValue)
        {
            if (!string.IsNullOrEmpty(timeString) && TimeSpan.TryParse(timeString, out var timeSpan))
            {
                return timeSpan;
            }

            return defaultValue;
        }

        /// <summary>
        /// Formats a span compactly, writing month and year once where both ends share them. The
        /// same month and year gives "3 - 9 &lt;Mar&gt; &lt;year&gt;", the same year gives "28
        /// &lt;Jan&gt; - 3 &lt;Feb&gt; &lt;year&gt;", and anything else writes both ends in full.
        /// Month abbreviations come from the current culture.
        /// </summary>
        public string GetShortDateTimeWithShortMonthName(DateTime startDate, DateTime endDate)
        {
            if (startDate.Month == endDate.Month && startDate.Year == endDate.Year)
            {
                return string.Format(
                    "{0} - {1} {2} {3}",
                    startDate.Day,
                    endDate.Day,
                    startDate.ToString("MMM", CultureInfo.CurrentCulture),
                    startDate.Year);
            }
            else if (startDate.Month != endDate.Month && startDate.Year == endDate.Year)
            {
                return string.Format(
                    "{0} {1} - {2} {3} {4}",
                    startDate.Day,
                    startDate.ToString("MMM", CultureInfo.CurrentCulture),
                    endDate.Day,
                    endDate.ToString("MMM", CultureInfo.CurrentCulture),
                    startDate.Year);
            }
            else
            {
                // This branch is also reached when the months match but the years differ, so each
                // end shows its own year.
                return string.Format(
                    "{0} {1} {2} - {3} {4} {5}",
                    startDate.Day,
                    startDate.ToString("MMM", CultureInfo.CurrentCulture),
                    startDate.Year,
                    endDate.Day,
                    endDate.ToString("MMM", CultureInfo.CurrentCulture),
                    endDate.Year);
            }
        }

        //// This method returns a tuple with duration in total minutes and a String with
        //// the duration in format: hours followed by plural or singular, then minutes followed by plural.
        //// Examples: "15 hours 45 minutes" or "10 hours" or "50 minutes"
        public Tuple<int, string> CalculateCallOutDuration(TimeSpan from, TimeSpan to)
        {
            string callOutDuration;
            int callOutDurationTotalMinutes;

            // This is a 24 hour call out duration
            if (from == to)
            {
                // Equal times mean a full day of 1440 minutes. The "Hours" word here keeps its
                // translated casing rather than being lowercased.
                callOutDuration = "24 " + _localizationService.Translate("Hours");
                callOutDurationTotalMinutes = (int)TimeSpan.FromHours(24).TotalMinutes;
            }
            else
            {
                var minutesDifference = (to - from).TotalMinutes;

                // If the difference is negative it means the call out time goes over midnight (i.e from 18:00 to 09:00).
                if (minutesDifference < 0)
                {
                    // Wraps past midnight: 18:00 to 09:00 gives -540, and 1440 - 540 = 900
                    // minutes, which is 15 hours.
                    minutesDifference = TimeSpan.FromHours(24).TotalMinutes - Math.Abs(minutesDifference);
                }

                var difference = TimeSpan.FromMinutes(minutesDifference);

                // Hours and Minutes are TimeSpan components, so 905 minutes reads as 15 hours and
                // 5 minutes. An hour part of 0 is left out, "Hour" is used only for exactly one
                // hour, and minutes always take the plural "Minutes" word.
                var callOutDurationHours = difference.Hours > 0 ? $"{difference.Hours} {(difference.Hours > 1 ? _localizationService.Translate("Hours")?.ToLower() : _localizationService.Translate("Hour")?.ToLower())}" : string.Empty;
                callOutDuration = difference.Minutes > 0 ? $"{callOutDurationHours} {difference.Minutes} {_localizationService.Translate("Minutes")?.ToLower()}" : callOutDurationHours;

                // Total minutes as an int, for example 900 in the 15-hour case.
                callOutDurationTotalMinutes = (int)difference.TotalMinutes;
            }

            return new Tuple<int, string>(callOutDurationTotalMinutes, callOutDuration);
        }
    }
}
