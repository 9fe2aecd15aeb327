/*
 * A selectable year entry built from a date.
 */
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.Common
{
	public class RosterYearModel : ObservableObject
	{
		private bool _isSelected;
        
		/// <summary>
		/// Year is fixed here, while Title and Date stay settable, so a later change to either does
		/// not update Year.
		/// </summary>
		public RosterYearModel(DateTime date)
		{
			Date = date;
            Title = date.Year.ToString();
			Year = date.Year;
		}

		public int Year { get; }

		public string Title { get; set; }

        public DateTime Date { get; set; }

		public bool IsSelected 
		{
			get => _isSelected;
			set => SetProperty(ref _isSelected, value);
		}
	}
}
