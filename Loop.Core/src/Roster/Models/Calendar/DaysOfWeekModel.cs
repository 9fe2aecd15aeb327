/*
 * Holds one observable day model for each weekday, Monday to Sunday, built from a single date, and
 * tracks which of them the user has selected. The constructor selects every day, SelectDay then
 * toggles single days, and GetSelectedDays reads the result back as a list of DayOfWeek values.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Utilities;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Calendar
{
	public class DaysOfWeekModel : ObservableObject
	{
		private CalendarDateTimeModel _monday;
		private CalendarDateTimeModel _tuesday;
		private CalendarDateTimeModel _wednesday;
		private CalendarDateTimeModel _thursday;
		private CalendarDateTimeModel _friday;
		private CalendarDateTimeModel _saturday;
		private CalendarDateTimeModel _sunday;

		public DaysOfWeekModel(DateTime date)
		{
			// Each day model comes from GetFirstDayOfWeek on the given date with that weekday, and
			// each starts marked as within the month.
			Monday = new CalendarDateTimeModel(date.GetFirstDayOfWeek(DayOfWeek.Monday)) {IsWithinMonth = true};
			Tuesday = new CalendarDateTimeModel(date.GetFirstDayOfWeek(DayOfWeek.Tuesday)) {IsWithinMonth = true};
			Wednesday = new CalendarDateTimeModel(date.GetFirstDayOfWeek(DayOfWeek.Wednesday)) {IsWithinMonth = true};
			Thursday = new CalendarDateTimeModel(date.GetFirstDayOfWeek(DayOfWeek.Thursday)) {IsWithinMonth = true};
			Friday = new CalendarDateTimeModel(date.GetFirstDayOfWeek(DayOfWeek.Friday)) {IsWithinMonth = true};
			Saturday = new CalendarDateTimeModel(date.GetFirstDayOfWeek(DayOfWeek.Saturday)) {IsWithinMonth = true};
			Sunday = new CalendarDateTimeModel(date.GetFirstDayOfWeek(DayOfWeek.Sunday)) {IsWithinMonth = true};

			// Running both selectors means all seven days begin selected.
			SelectNonWeekendDays();
			SelectWeekendDays();
		}

		public CalendarDateTimeModel Monday
		{
			get => _monday;
			set => SetProperty(ref _monday, value);
		}

		public CalendarDateTimeModel Tuesday
		{
			get => _tuesday;
			set => SetProperty(ref _tuesday, value);
		}

		public CalendarDateTimeModel Wednesday
		{
			get => _wednesday;
			set => SetProperty(ref _wednesday, value);
		}

		public CalendarDateTimeModel Thursday
		{
			get => _thursday;
			set => SetProperty(ref _thursday, value);
		}

		public CalendarDateTimeModel Friday
		{
			get => _friday;
			set => SetProperty(ref _friday, value);
		}

		public CalendarDateTimeModel Saturday
		{
			get => _saturday;
			set => SetProperty(ref _saturday, value);
		}

		public CalendarDateTimeModel Sunday
		{
			get => _sunday;
			set => SetProperty(ref _sunday, value);
		}

		/// <summary>
		/// Days are added in Monday-to-Sunday order, and a null day model counts as not selected,
		/// whereas the Select methods dereference each day without a check.
		/// </summary>
		public List<DayOfWeek> GetSelectedDays()
		{
			var selectedDays = new List<DayOfWeek>();

			if (Monday?.IsSelected ?? false) selectedDays.Add(DayOfWeek.Monday);
			if (Tuesday?.IsSelected ?? false) selectedDays.Add(DayOfWeek.Tuesday);
			if (Wednesday?.IsSelected ?? false) selectedDays.Add(DayOfWeek.Wednesday);
			if (Thursday?.IsSelected ?? false) selectedDays.Add(DayOfWeek.Thursday);
			if (Friday?.IsSelected ?? false) selectedDays.Add(DayOfWeek.Friday);
			if (Saturday?.IsSelected ?? false) selectedDays.Add(DayOfWeek.Saturday);
			if (Sunday?.IsSelected ?? false) selectedDays.Add(DayOfWeek.Sunday);

			return selectedDays;
		}

		/// <summary>
		/// Only sets these five days to selected; it never clears Saturday or Sunday, so it cannot
		/// be used on its own to narrow a selection to weekdays.
		/// </summary>
		public void SelectNonWeekendDays()
		{
			Monday.IsSelected = true;
			Tuesday.IsSelected = true;
			Wednesday.IsSelected = true;
			Thursday.IsSelected = true;
			Friday.IsSelected = true;
		}

		public void SelectWeekendDays()
		{
			Saturday.IsSelected = true;
			Sunday.IsSelected = true;
		}

		/// <summary>
		/// Toggles rather than sets: starting from the constructor's state, SelectDay(Monday) turns
		/// Monday off and GetSelectedDays then returns the other six days; a second call turns it
		/// back on.
		/// </summary>
		public void SelectDay(DayOfWeek dayOfWeek)
		{
			switch (dayOfWeek)
			{
				case DayOfWeek.Monday:
					Monday.IsSelected = !Monday.IsSelected;
					break;
				case DayOfWeek.Tuesday:
					Tuesday.IsSelected = !Tuesday.IsSelected;
					break;
				case DayOfWeek.Wednesday:
					Wednesday.IsSelected = !Wednesday.IsSelected;
					break;
				case DayOfWeek.Thursday:
					Thursday.IsSelected = !Thursday.IsSelected;
					break;
				case DayOfWeek.Friday:
					Friday.IsSelected = !Friday.IsSelected;
					break;
				case DayOfWeek.Saturday:
					Saturday.IsSelected = !Saturday.IsSelected;
					break;
				case DayOfWeek.Sunday:
					Sunday.IsSelected = !Sunday.IsSelected;
					break;
			}
		}
	}
}
