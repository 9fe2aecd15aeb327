/*
 * Models one week row of a calendar month: its date span, week number and label, leave percentage
 * and the list of days in it. Each week keeps the CalendarMonth passed to its constructor, and
 * adding a day marked as today makes the week current and records it on that month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Calendar
{
	public class CalendarWeek : ObservableObject
	{
		private List<CalendarDay> _days;

		public CalendarWeek(CalendarMonth calendarMonth)
		{
			CalendarMonth = calendarMonth;
			Days = new List<CalendarDay>();
		}

		public DateTime StartDate { get; set; }

		public DateTime EndDate { get; set; }

		public CalendarMonth CalendarMonth { get; }

		public int WeekNumber { get; set; }

		public string WeekNumberName { get; set; }

		public bool IsCurrentWeek { get; set; }

		public int LeavePercentage { get; set; }

		public List<CalendarDay> Days
		{
			get => _days;
			set => SetProperty(ref _days, value);
		}

		/// <summary>
		/// False both when Days is null and when no day in the week is selected.
		/// </summary>
		public bool HasSelectedDay => GetSelectedDay()?.IsSelected ?? false;

		public void Reset()
		{
			WeekNumber = 0;
			WeekNumberName = null;
			IsCurrentWeek = false;
			LeavePercentage = 0;
			// Clears only the week's labels and each day's own state; StartDate, EndDate and the
			// Days list itself are kept.
			Days?.ForEach(x => x?.Reset());
		}

		public void AddCalendarDay(CalendarDay calendarDay)
		{
			Days?.Add(calendarDay);

			if (calendarDay.IsToday)
			{
				IsCurrentWeek = true;
				// A later week that receives today's day would replace this one as the month's
				// CurrentWeek.
				CalendarMonth.CurrentWeek = this;
			}
		}

		public CalendarDay GetSelectedDay()
		{
			return Days?.FirstOrDefault(x => x.IsSelected);
		}

		public bool IsDateWithinWeekRange(DateTime date)
		{
			// Both ends are inclusive: with StartDate 1 June and EndDate 7 June, dates on 1 June
			// and 7 June both return true.
			return StartDate <= date && EndDate >= date;
		}

		public bool AllDaysOutsideCurrentMonth()
		{
			// A null list gives false, but an empty list gives true, because All over no items is
			// true.
			if (Days == null) return false;
			return Days.All(day => !day.IsWithinMonth);
		}
	}
}
