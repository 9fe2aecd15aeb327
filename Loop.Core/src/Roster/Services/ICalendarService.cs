using System;
using System.Collections.Generic;
using Loop.Core.Common;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;

namespace Loop.Core.Roster.Services
{
    /// <summary>
    /// The default of 20 on GetPastYears is compiled into each caller. Changing it here only takes
    /// effect in callers that are rebuilt.
    /// </summary>
    public interface ICalendarService
    {
        /// <summary>
        /// Gets the calendar months for given period
        /// </summary>
        /// <param name="dateFrom"></param>
        /// <param name="dateTo"></param>
        /// <returns cref="CalendarMonth">List of months</returns>
        List<CalendarMonth> GetCalendarMonths(DateTime dateFrom, DateTime dateTo);

        /// <summary>
        /// Create a complete calendar month
        /// </summary>
        /// <param name="dateRange">Date range from</param>
        /// <returns cref="CalendarMonth">Calendar month</returns>
        CalendarMonth CreateCalendarMonth(RangedCalendarMonth dateRange);


        /// <summary>
        /// Gets all months for the current year
        /// </summary>
        /// <returns cref="RosterMonthModel">List of all months</returns>
        List<RosterMonthModel> GetAllMonths();

        /// <summary>
        /// Gets all years since minus a given range
        /// </summary>
        /// <param name="range"></param>
        /// <returns cref="RosterYearModel">List of years</returns>
        List<RosterYearModel> GetPastYears(int range = 20);

        /// <summary>
        /// Gets list of dates for use in the non-efeffective planning tool
        /// </summary>
        /// <param name="targetMonth"></param>
        /// <returns cref="CalendarDateTimeModel">List of dates</returns>
        List<CalendarDateTimeModel> GetCalendarDatesForMonth(DateTime targetMonth);

        /// <summary>
        /// Gets list of months from a given date range
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns cref="RosterMonthModel">List of months</returns>
        List<RosterMonthModel> GetMonthsFromDateRange(DateTime from, DateTime to);

        /// <summary>
        /// Gets list of years from a given date range
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns cref="RosterYearModel">List of years</returns>
        List<RosterYearModel> GetYearsFromDateRange(DateTime from, DateTime to);
    }
}
