/*
 * Extends RosterDutiesDay into one cell of a month calendar, linked to the CalendarWeek that owns
 * it and through that week to its CalendarMonth. The constructor derives the day text, the full
 * date text and the in-month flag from Date. Reset clears those day-specific values and the
 * personal roster items after the base reset, so a cell can be reused.
 */
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;
using System;

namespace Loop.Core.Roster.Models.Calendar {
	public class CalendarDay : RosterDutiesDay {
		
		private string _day;
		private string _fullDate;
		private bool _isWithinMonth;
		private PersonalRosterFilter _personalRosterFilterSettings;
		private PersonalRosterItems _personalRosterItems;
		
		/// <summary>
		/// Date must be assigned before the setup calls, because each of them reads Date.
		/// CalendarWeek must also be set before SetIsWithinMonth, which reaches through
		/// CalendarWeek.CalendarMonth; a null week or month throws here.
		/// </summary>
		public CalendarDay(DateTime date, CalendarWeek calendarWeek) {
			Date = date;
			CalendarWeek = calendarWeek;
			SetFormattedDay();
			SetIsWithinMonth();
			SetIsToday();
		}

		public CalendarWeek CalendarWeek { get; }

		public string Day {
			get => _day;
			set { 
				SetProperty(ref _day, value);
				// FullDate is refreshed on every Day assignment from Date, not from the value
				// passed in. It uses the default DateTime format of the current culture, so even
				// Day = null in Reset leaves FullDate filled.
				FullDate = Date.ToString();
			}
		}

		public string FullDate {
			get => _fullDate;
			set { SetProperty(ref _fullDate, value); }
		}

		public bool IsWithinMonth {
			get => _isWithinMonth;
			set { SetProperty(ref _isWithinMonth, value); }
		}

		public PersonalRosterFilter PersonalRosterFilterSettings {
			get => _personalRosterFilterSettings;
			set { SetProperty(ref _personalRosterFilterSettings, value); }
		}

        public PersonalRosterItems PersonalRosterItems {
            get => _personalRosterItems;
            set { SetProperty(ref _personalRosterItems, value); }
        }

		public override void Reset() {
            base.Reset();
            Day = null;
            IsWithinMonth = false;
            // A new empty PersonalRosterItems is assigned instead of null, so bindings to the
            // items still have an object after a reset.
            PersonalRosterItems = new PersonalRosterItems();
        }

		public bool IsSameDay(CalendarDay calendarDay)
		{
			var date = Date;
			// The whole DateTime values are compared, time of day included. A null argument lifts
			// the comparison to a nullable one, which returns false.
			return date == calendarDay?.Date;
		}

		private void SetFormattedDay()
		{
			if(Date.Day >= 1 && Date.Day <= 9)
				Day = $"0{Date.Day}";

			Day = Date.Day.ToString();
		}

		private void SetIsWithinMonth()
		{
			// Both month and year must match the month that owns the week. A leading day from the
			// previous month in the first week row gets false, and so does the same month number
			// in another year.
			IsWithinMonth = Date.Month == CalendarWeek.CalendarMonth.Date.Month && Date.Year == CalendarWeek.CalendarMonth.Date.Year;
		}
	}
}
