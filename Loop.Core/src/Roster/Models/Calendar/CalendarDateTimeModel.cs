/*
 * Keeps one date of a calendar grid as bindable state built on ObservableObject. The date is fixed
 * at construction, while the selection, in-month, week-number and week-indicator flags are set
 * from outside and raise change notifications through SetProperty. The constructor fills in the
 * short weekday name and the day text, so both exist as soon as an instance is made.
 */
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.Calendar {
	public class CalendarDateTimeModel : ObservableObject {

		private bool _isSelected;
		private bool _isWithinMonth;
		private int _weekOfYear;
		private string _day;
		private bool _isWeekIndicator;
        private string _dayShortName;

		public CalendarDateTimeModel(DateTime date) {
			Date = date;
            // The "ddd" format gives the current culture's abbreviated weekday name, so the text
            // depends on the device culture, for example "Mon" in English cultures.
            DayShortName = date.ToString("ddd");
            SetFormattedDay();
		}

		public DateTime Date { get; }

		public bool IsSelected { 
			get => _isSelected;
			set { SetProperty(ref _isSelected, value); }
		}

		public bool IsWithinMonth { 
			get => _isWithinMonth;
			set { SetProperty(ref _isWithinMonth, value); }
		}

		public int WeekOfYear { 
			get => _weekOfYear;
			set { SetProperty(ref _weekOfYear, value); }
		}

		public string Day {
			get => _day;
			set { SetProperty(ref _day, value); }
		}

        public bool IsWeekIndicator {
            get => _isWeekIndicator;
            set { SetProperty(ref _isWeekIndicator, value); }
        }

        public string DayShortName {
            get => _dayShortName;
            set { SetProperty(ref _dayShortName, value); }
        }

		private void SetFormattedDay()
		{
			if(Date.Day >= 1 && Date.Day <= 9)
				Day = $"0{Date.Day}";

			Day = Date.Day.ToString();
		}
	}
}
