/*
 * A selectable month entry built from a date.
 */
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.Common
{
	public class RosterMonthModel : ObservableObject
	{
		private bool _isSelected;

		/// <summary>
		/// The names use the current culture's month formats; for a March date in English this
		/// gives "Mar", "March" and Month 3. Month is fixed here, while the names and Date stay
		/// settable and can drift from it.
		/// </summary>
		public RosterMonthModel(DateTime date)
		{
			Date = date;
			ShortName = date.ToString("MMM");
			FullName = date.ToString("MMMM");
			Month = date.Month;
		}

		public int Month { get; }

		public string ShortName { get; set; }

		public string FullName { get; set; }

		public DateTime Date { get; set; }

		public bool IsSelected
		{
			get => _isSelected;
			set => SetProperty(ref _isSelected, value);
		}
	}
}
