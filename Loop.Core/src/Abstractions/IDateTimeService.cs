using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Common;
using Loop.Core.Roster.Models.Calendar;

namespace Loop.Core.Abstractions
{
    /// <summary>
    /// Calendar grids, week periods and localised date and duration texts.
    /// </summary>
    public interface IDateTimeService
    {
        /// <summary>
        /// First day of the calendar week, as a DayOfWeek number; the grid-building calls reset it.
        /// </summary>
        int StartDayOfWeek { get; set; }

        int GetWeekOfYear(DateTime date);

        IDictionary<int, List<DateTime>> GetWeekPeriodsForDateRange(DateTime from, DateTime to, bool isCallFromRequestDutyService = false);

        List<RangedCalendarMonth> GetCalendarDateRange(DateTime dateFrom, DateTime dateTo, bool isCallFromPersonalRosterOrCalendarService = false, bool isCallFromRequestDutyService = false);

        DayOfWeek GetStartDayOfWeekFromHealthRoster();

        Task SetStartDayOfWeekFromHealthRoster();

        RangedCalendarMonth CreateRangedCalendarMonth(DateTime date, bool isCallFromPersonalRosterOrCalendarService = false, bool isCallFromRequestDutyService = false);

        string DateEndsInFormattedString(DateTime startDate, DateTime endDate, bool showZeroValues = false);

        TimeSpan GetTimeSpanFromString(string timeString, TimeSpan defaultValue);

        string GetShortDateTimeWithShortMonthName(DateTime startDate, DateTime endDate);

        Tuple<int, string> CalculateCallOutDuration(TimeSpan from, TimeSpan to);

        List<DayOfWeekInitial> GetDaysOfWeekInitialsOrder();
    }
}
