/*
 * Builds month-view calendar grids for the roster screens, along with lists of months and years
 * for pickers. GetCalendarDateRange turns a date span into RangedCalendarMonth values from the
 * date-time service. GetCalendarMonths expands each of these through CreateCalendarMonth into a
 * fixed 6-week by 7-day grid. The month and year list methods go through GetCalendarMonths and
 * keep only the distinct entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Common;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;

namespace Loop.Core.Roster.Services.Implementations
{
    using Loop.Core.Utilities;
    public class CalendarService : ICalendarService
    {
        /// <summary>
        /// Six full weeks give 42 cells, enough to show any month from the grid's start date.
        /// </summary>
        private const int WeeksInCalendarMonth = 6;
        private const int DaysInCalendarWeek = 7;
        private readonly IDateTimeService _dateTimeService;
        private readonly ILocalizationService _localizationService;

        public CalendarService(
            IDateTimeService dateTimeService,
            ILocalizationService localizationService)
        {
            _dateTimeService = dateTimeService;
            _localizationService = localizationService;
        }

        public List<CalendarMonth> GetCalendarMonths(DateTime dateFrom, DateTime dateTo)
        {
            return GetCalendarDateRange(dateFrom, dateTo).Select(CreateCalendarMonth).ToList();
        }

        /// <summary>
        /// Walks 42 consecutive days from the range's start date. dayCounter is shared across
        /// weeks, so week 2 begins on day 7, week 3 on day 14, and so on.
        /// </summary>
        public CalendarMonth CreateCalendarMonth(RangedCalendarMonth dateRange)
        {
            int dayCounter = 0;
            DateTime start = dateRange.StartDate;

            var calendarMonth = new CalendarMonth(dateRange.TargetMonth)
            {
                StartDate = dateRange.StartDate,
                EndDate = dateRange.EndDate
            };

            for (int currentWeek = 0; currentWeek < WeeksInCalendarMonth; currentWeek++)
            {
                var calendarWeek = new CalendarWeek(calendarMonth);

                for (int currentDay = 0; currentDay < DaysInCalendarWeek; currentDay++)
                {
                    var date = start.AddDays(dayCounter++);

                    var calendarDay = new CalendarDay(date, calendarWeek);
                    calendarWeek.AddCalendarDay(calendarDay);
                    // This is set on every pass of the day loop, so the week keeps the
                    // week-of-year of its seventh day.
                    calendarWeek.WeekNumber = _dateTimeService.GetWeekOfYear(date);
                    calendarWeek.WeekNumberName = $"{_localizationService.Translate("WeekFirstLetter")}{calendarWeek.WeekNumber}";
                }

                // The first and last added days give the week's bounds, which are six days apart.
                calendarWeek.StartDate = calendarWeek.Days.First().Date;
                calendarWeek.EndDate = calendarWeek.Days.Last().Date;
                calendarMonth.AddCalendarWeek(calendarWeek);
            }

            return calendarMonth;
        }

        /// <summary>
        /// Returns twelve models, one for the first of each month of the current local year.
        /// </summary>
        public List<RosterMonthModel> GetAllMonths()
        {
            var result = new List<RosterMonthModel>();

            for (int i = 1; i <= 12; i++)
            {
                result.Add(new RosterMonthModel(new DateTime(DateTime.Now.Year, i, 1)));
            }

            return result;
        }

        /// <summary>
        /// Starts at the current year and steps back one year per entry. The default of 20 gives
        /// this year and the 19 before it; a range of zero or less gives an empty list.
        /// </summary>
        public List<RosterYearModel> GetPastYears(int range = 20)
        {
            var result = new List<RosterYearModel>();

            var now = DateTime.Now;

            var i = 0;

            while (range > 0)
            {
                result.Add(new RosterYearModel(now.AddYears(i)));
                i--;
                range--;
            }

            return result;
        }

        public List<RangedCalendarMonth> GetCalendarDateRange(DateTime dateFrom, DateTime dateTo)
        {
            DateTime rangeStartDate = new DateTime(dateFrom.Year, dateFrom.Month, 1);
            List<RangedCalendarMonth> result = new List<RangedCalendarMonth>();
            // This is the whole-month distance, ignoring days. For Jan to Mar it is 2, and the
            // loop yields Jan and Feb, so when diff is above zero dateTo's month is not produced.
            // A dateTo before dateFrom gives a negative diff and an empty list.
            int diff = (dateTo.Year - dateFrom.Year) * 12 + dateTo.Month - dateFrom.Month;

            // Equal months would otherwise give no iterations, so a single month is added instead.
            if (diff == 0)
            {
                RangedCalendarMonth calendarMonth = _dateTimeService.CreateRangedCalendarMonth(rangeStartDate, true, false);
                result.Add(calendarMonth);
            }
            else
            {
                for (int i = 0; i < diff; i++)
                {
                    RangedCalendarMonth calendarMonth =
                        _dateTimeService.CreateRangedCalendarMonth(rangeStartDate.AddMonths(i),
                            true,
                            false);
                    result.Add(calendarMonth);
                }
            }

            return result;
        }

        public List<CalendarDateTimeModel> GetCalendarDatesForMonth(DateTime targetMonth)
        {
            List<CalendarDateTimeModel> dates = new List<CalendarDateTimeModel>();
            // Passing the same date twice gives diff 0, so exactly one month comes back. If no
            // month matches, start falls back to default(DateTime).
            var rangedCalendarMonth = GetCalendarMonths(targetMonth, targetMonth)?
                                    .FirstOrDefault(x => x.Date.Month == targetMonth.Month);
            DateTime start = rangedCalendarMonth?.StartDate ?? default(DateTime);

            int dayCounter = 0;

            for (int currentWeek = 0; currentWeek < WeeksInCalendarMonth; currentWeek++)
            {
                for (int currentDay = 0; currentDay < DaysInCalendarWeek; currentDay++)
                {
                    var date = start.AddDays(dayCounter++);
                    dates.Add(new CalendarDateTimeModel(date)
                    {
                        WeekOfYear = _dateTimeService.GetWeekOfYear(date),
                        IsWithinMonth = date.Month == targetMonth.Month && date.Year == targetMonth.Year
                    });
                }
            }

            return dates;
        }

        /// <summary>
        /// Spanning Jan 1 of from's year to Jan 1 of the year after to makes the range cover every
        /// month of those years, whole years in multiples of 12. Only one entry per Month value is
        /// kept.
        /// </summary>
        public List<RosterMonthModel> GetMonthsFromDateRange(DateTime from, DateTime to)
        {
            var startDate = new DateTime(from.Year, 1, 1);
            var endDate = new DateTime(to.Year + 1, 1, 1);
            return GetCalendarMonths(startDate, endDate).Select(x => new RosterMonthModel(x.Date)).ToList().DistinctBy(x => x.Month).OrderBy(x => x.Month).ToList();
        }

        public List<RosterYearModel> GetYearsFromDateRange(DateTime from, DateTime to)
        {
            // Adding a month pulls to's own month into the range, which otherwise stops one month
            // early. For Nov 2023 to Feb 2024 this yields Nov to Feb, giving years 2023 and 2024.
            return GetCalendarMonths(from, to.AddMonths(1)).Select(x => new RosterYearModel(x.Date)).ToList().DistinctBy(x => x.Year).OrderBy(x => x.Year).ToList();
        }
    }
}
