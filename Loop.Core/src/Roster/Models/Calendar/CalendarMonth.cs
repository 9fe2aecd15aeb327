/*
 * Models one calendar month as a list of week objects and looks up weeks and days by date. The
 * constructor fixes the month's first and last day from any date inside it, and IsWithinMonth
 * checks against those bounds rather than the settable StartDate and EndDate. Weeks are added
 * after construction. Holiday and availability data are then copied onto the days of those weeks.
 * Reset clears the display values and each week but keeps the list and the bounds.
 */
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Mvvm;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Loop.Core.Roster.Models.Calendar
{
    public class CalendarMonth : ObservableObject
    {
        public CalendarMonth(DateTime date)
        {
            Date = date;
            // Bounds ignore the time of day: any date in April gives day 1, and adding one month
            // then subtracting a day gives day 30.
            _actualStartDate = new DateTime(date.Year, date.Month, 1);
            _actualEndDate = _actualStartDate.AddMonths(1).AddDays(-1);
            Month = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Date.Month);
            ShortName = CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(Date.Month);
            Year = Date.Year.ToString();
            Weeks = new List<CalendarWeek>();
        }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public DateTime Date { get; private set; }

        public string Year { get; private set; }

        public string Month { get; private set; }

        public string ShortName { get; set; }

        public CalendarWeek CurrentWeek { get; set; }

        /// <summary>
        /// The constructor assigns an empty list, so CurrentWeek stays null until a non-empty list
        /// is assigned or CurrentWeek is set directly.
        /// </summary>
        public List<CalendarWeek> Weeks
        {
            get => _weeks;
            set
            {
                _ = SetProperty(ref _weeks, value);

                // An existing CurrentWeek is kept, so assigning new weeks does not move the
                // selection.
                if(CurrentWeek == null)
                {
                    List<CalendarWeek> weeks = _weeks;
                    CurrentWeek = weeks?.FirstOrDefault();
                }
            }
        }

        public void Reset()
        {
            Date = DateTime.MinValue;

            Year = null;
            Month = null;
            ShortName = null;

            Weeks?.ForEach(x =>
            {
                x?.Reset();
            });

            CurrentWeek = null;
        }

        /// <summary>
        /// Appending does not update CurrentWeek.
        /// </summary>
        public void AddCalendarWeek(CalendarWeek calendarWeek)
        {
            Weeks?.Add(calendarWeek);
        }

        public CalendarWeek GetWeekForDate(DateTime date)
        {
            // When no week contains the date, the first week is returned, so a non-null result
            // does not prove a match.
            return Weeks?.FirstOrDefault(x => x.IsDateWithinWeekRange(date)) ?? Weeks?.FirstOrDefault();
        }

        public CalendarDay GetDayForDate(DateTime date)
        {
            CalendarWeek week = GetWeekForDate(date);
            // Same fallback as the week lookup: a date missing from that week yields the week's
            // first day.
            return week?.Days?.FirstOrDefault(x => x.Date.Date == date.Date) ?? week?.Days?.FirstOrDefault();
        }

        public bool IsWithinMonth(DateTime date)
        {
            return _actualStartDate.Date <= date.Date && _actualEndDate.Date >= date.Date;
        }

        public void SetPublicHolidays(List<PublicHoliday> publicHolidays)
        {
            IEnumerable<CalendarDay> days = Weeks?.SelectMany(week => week.Days);

            if(days == null)
            {
                days = Array.Empty<CalendarDay>();
            }

            foreach (CalendarDay day in days)
            {
                // Only the first holiday for a date is used. Days without PersonalRosterItems are
                // skipped.
                PublicHoliday publicHoliday = publicHolidays?.FirstOrDefault(x => x.Date.Date == day.Date.Date);

                if (publicHoliday != null && day.PersonalRosterItems != null)
                {
                    publicHoliday.CalendarDay = day;
                    day.PersonalRosterItems.PublicHoliday = publicHoliday;
                    day.IsBankHoliday = day.PersonalRosterItems.HasPublicHoliday = true;
                }
            }
        }

        public void SetAvailabilitiesAndUnAvailabilities(Roster.Models.RecordAvailability.RecordedAvailability data)
        {
            if(Weeks == null)
            {
                return;
            }

            foreach (CalendarDay day in Weeks.SelectMany(week => week.Days))
            {
                // Each call replaces both lists. Null data gives empty lists, which clears earlier
                // values.
                day.PersonalRosterItems.Availabilities = data?.AvailabilityForPerson?.Where(x => x.StartDate.Date == day.Date)?.ToList()
                    ?? new List<Roster.Models.Personal.AvailabilityForPerson>();

                day.PersonalRosterItems.UnAvailabilities = data?.UnAvailabilityForPerson?.Where(x => x.StartDate.Date == day.Date)?.ToList()
                    ?? new List<Roster.Models.Personal.UnAvailabilityForPerson>();
            }
        }
        
        private List<CalendarWeek> _weeks;
        private DateTime _actualStartDate;
        private DateTime _actualEndDate;
    }
}
