using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Loop.Core.Utilities
{
    /// <summary>
    /// Date and time arithmetic and the short date, duration and time-of-day texts the screens show.
    /// Durations are written as "hh:mm".
    /// </summary>
    public static class DateTimeHelpers
    {
        /// <summary>
        /// The latest date on or before date that falls on dayOfWeek, at midnight.
        /// </summary>
        public static DateTime GetFirstDayOfWeek(this DateTime date, DayOfWeek dayOfWeek)
        {
            var daysBack = (7 + (date.DayOfWeek - dayOfWeek)) % 7;
            return date.Date.AddDays(-daysBack);
        }

        /// <summary>
        /// Whole years, months and days from startDate to endDate, counted on the calendar.
        /// </summary>
        public static (int years, int months, int days) GetYearsMonthsDaysDifference(DateTime startDate, DateTime endDate)
        {
            var start = startDate.Date;
            var end = endDate.Date;
            if (end < start)
            {
                (start, end) = (end, start);
            }

            var totalMonths = (end.Year - start.Year) * 12 + end.Month - start.Month;
            if (start.AddMonths(totalMonths) > end)
            {
                totalMonths--;
            }

            var days = (end - start.AddMonths(totalMonths)).Days;
            return (totalMonths / 12, totalMonths % 12, days);
        }

        public static (bool sameYear, bool sameMonth, bool sameDay) AreInSameYearMonthDay(DateTime first, DateTime second)
        {
            var sameYear = first.Year == second.Year;
            var sameMonth = sameYear && first.Month == second.Month;
            return (sameYear, sameMonth, sameMonth && first.Day == second.Day);
        }

        /// <summary>
        /// True when the range covers one calendar year, e.g. 1 Apr 2024 to 31 Mar 2025.
        /// </summary>
        public static bool IsYear(DateTime startDate, DateTime endDate)
        {
            var yearLater = startDate.Date.AddYears(1);
            return endDate.Date == yearLater.AddDays(-1) || endDate.Date == yearLater;
        }

        public static bool IsInFuture(this DateTime date) => date > DateTime.Now;

        public static bool IsCurrentYear(this DateTime date) => date.Year == DateTime.Now.Year;

        /// <summary>
        /// A message's time as the inbox and the chat show it, in local time: the time for today,
        /// day and month for this year, the whole date before.
        /// </summary>
        public static string ToMessagesFormatTimestamp(this DateTime utcDate)
        {
            var local = utcDate.ToLocalTime();
            if (local.Date == DateTime.Today)
                return local.ToString("HH:mm", CultureInfo.CurrentCulture);
            return local.ToString(local.IsCurrentYear() ? "dd MMM" : "dd/MM/yyyy", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A message's date and time under an image opened from the chat, in local time.
        /// </summary>
        public static string ToMessagesImageFormatTimestamp(this DateTime utcDate)
            => utcDate.ToLocalTime().ToString("dd MMM yyyy, HH:mm", CultureInfo.CurrentCulture);

        public static bool IsBetweenOrEqual(DateTime date, DateTime startDate, DateTime endDate)
            => date >= startDate && date <= endDate;

        /// <summary>
        /// Negative when the second date is earlier.
        /// </summary>
        public static double HoursBetweenTwoDates(DateTime from, DateTime to) => (to - from).TotalHours;

        public static double MinutesBetweenTwoDates(DateTime from, DateTime to) => (to - from).TotalMinutes;

        /// <summary>
        /// Started days count as whole days, so 09:00 Monday to 17:00 Tuesday gives 2.
        /// </summary>
        public static int DaysBetweenTwoDates(DateTime from, DateTime to) => (int)Math.Ceiling((to - from).TotalDays);

        public static bool EndTimeGreaterThanStartTime(TimeSpan startTime, TimeSpan endTime) => endTime > startTime;

        /// <summary>
        /// The device's current offset from UTC in whole hours.
        /// </summary>
        public static int TimeZoneHourOffset() => (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours;

        /// <summary>
        /// "3 Mar - 5 Mar 2024"; a single day gives "3 Mar 2024", and without the year the year is
        /// left out.
        /// </summary>
        public static string FormatDatesForRange(DateTime startDate, DateTime endDate, bool includeYear = true)
        {
            var culture = CultureInfo.CurrentCulture;
            var end = endDate.ToString(includeYear ? "d MMM yyyy" : "d MMM", culture);
            if (startDate.Date == endDate.Date)
            {
                return end;
            }

            var startFormat = includeYear && startDate.Year != endDate.Year ? "d MMM yyyy" : "d MMM";
            return $"{startDate.ToString(startFormat, culture)} - {end}";
        }

        public static string FormatToLocalizedPeriodStartEnd(DateTime periodStart, DateTime periodEnd)
        {
            var culture = CultureInfo.CurrentCulture;
            return $"{periodStart.ToString("d MMM yyyy", culture)} - {periodEnd.ToString("d MMM yyyy", culture)}";
        }

        /// <summary>
        /// Both dates in the culture's short date pattern with two-digit days and months.
        /// </summary>
        public static string FormatToLocalizedShortDatePeriodStartEndWithDoubleDigitDays(DateTime periodStart, DateTime periodEnd)
        {
            var culture = CultureInfo.CurrentCulture;
            var pattern = Regex.Replace(culture.DateTimeFormat.ShortDatePattern, "d+", "dd");
            pattern = Regex.Replace(pattern, "M+", "MM");
            return $"{periodStart.ToString(pattern, culture)} - {periodEnd.ToString(pattern, culture)}";
        }

        /// <summary>
        /// 510 gives "08:30"; null gives an empty string.
        /// </summary>
        public static string MinutesAsTimeString(int? minutes)
        {
            if (minutes == null)
            {
                return string.Empty;
            }

            return TimeSpanAsHoursMinutesString(TimeSpan.FromMinutes(minutes.Value));
        }

        /// <summary>
        /// The size of a balance in minutes, without its sign.
        /// </summary>
        public static string FormatHoursPeriodBalance(int balanceInMinutes) => MinutesAsTimeString(Math.Abs(balanceInMinutes));

        public static string TimeSpanAsHoursMinutesString(TimeSpan timeSpan)
        {
            var sign = timeSpan < TimeSpan.Zero ? "-" : string.Empty;
            timeSpan = timeSpan.Duration();
            return $"{sign}{(int)timeSpan.TotalHours:00}:{timeSpan.Minutes:00}";
        }

        /// <summary>
        /// Reads "hh:mm" (or "h:mm"); anything else gives zero.
        /// </summary>
        public static TimeSpan StringToTimeSpanConverter(string hoursMinutes)
        {
            var match = Regex.Match(hoursMinutes ?? string.Empty, @"^\s*(\d{1,3}):([0-5]\d)\s*$");
            return match.Success
                ? new TimeSpan(int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value), 0)
                : TimeSpan.Zero;
        }

        /// <summary>
        /// "13:30:00" (a time span as the API sends it) gives "13:30"; text that is no time span gives null.
        /// </summary>
        public static string GetTimeFromTimeSpanString(this string timeSpanString)
            => TimeSpan.TryParse(timeSpanString, CultureInfo.InvariantCulture, out var time) ? time.ToString(@"hh\:mm") : null;

        /// <summary>
        /// Puts the colon into typed digits ("130" becomes "1:30", "0130" becomes "01:30") and tells
        /// whether the text is a valid "hh:mm" duration.
        /// </summary>
        public static (string display, bool isValid) UpdateAndValidateRestTimeDisplay(string restTimeDisplay)
        {
            var display = restTimeDisplay ?? string.Empty;
            if (Regex.IsMatch(display, @"^\d{3,4}$"))
            {
                display = display.Insert(display.Length - 2, ":");
            }

            return (display, Regex.IsMatch(display, @"^\d{1,2}:[0-5]\d$"));
        }

        /// <summary>
        /// A duration given as a number of minutes; text that is no number gives zero.
        /// </summary>
        public static TimeSpan ConvertDurationToTimeSpan(string durationInMinutes)
            => int.TryParse(durationInMinutes, out var minutes) ? TimeSpan.FromMinutes(minutes) : TimeSpan.Zero;

        /// <summary>
        /// Reads a duration as the mappers write it ("8h 30m", "8h", "45m") or as "hh:mm". The
        /// number before "m" is minutes, a number before any other unit is hours.
        /// </summary>
        public static TimeSpan ParseTimeStringFormatToTimeSpan(string timeString)
        {
            if (string.IsNullOrWhiteSpace(timeString))
            {
                return TimeSpan.Zero;
            }

            if (timeString.Contains(":"))
            {
                return StringToTimeSpanConverter(timeString);
            }

            return Regex.Matches(timeString, @"(\d+)\s*([^\d\s]*)")
                        .Cast<Match>()
                        .Aggregate(TimeSpan.Zero, (total, part) => total + (part.Groups[2].Value == "m"
                            ? TimeSpan.FromMinutes(int.Parse(part.Groups[1].Value))
                            : TimeSpan.FromHours(int.Parse(part.Groups[1].Value))));
        }
    }
}
