/*
 * A roster day with a date, a feature set and observable today, selected and bank-holiday flags.
 * Reset blanks the day, and SetIsToday lets subclasses derive the today flag from Date.
 */
using Loop.Core.Features;
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.Common
{
	public class RosterDutiesDay : ObservableObject, IRosterDutiesDay
	{
		private bool _isToday;
		private bool _isSelected;
		private bool _isBankHoliday;

		public DateTime Date { get; set; }

		public AppFeatures AppFeatures { get; set; }

		public bool IsToday
		{
			get => _isToday;
			set => SetProperty(ref _isToday, value);
		}

		public bool IsSelected
		{
			get => _isSelected;
			set => SetProperty(ref _isSelected, value);
		}

		public bool IsBankHoliday
		{
			get => _isBankHoliday;
			set => SetProperty(ref _isBankHoliday, value);
		}

		/// <summary>
		/// Clears all flags, swaps in empty features and sets Date to DateTime.MinValue. It is
		/// virtual, so derived days can clear their own state as well.
		/// </summary>
		public virtual void Reset()
		{
			IsToday = false;
			IsSelected = false;
			IsBankHoliday = false;
			AppFeatures = AppFeatures.EmptyAppFeatures();
			Date = DateTime.MinValue;
		}

		/// <summary>
		/// Compares the full DateTime with today at midnight, so a Date carrying a time such as
		/// 09:00 never counts as today.
		/// </summary>
		protected void SetIsToday() => IsToday = Date == DateTime.Today;
	}
}
