/*
 * Holds one week of annual-leave figures for a posting, with the yellow and red limit bands and
 * other staff's leave. Only IsSelected notifies through SetProperty; the rest are plain
 * auto-properties.
 */
using System;
using System.Collections.Generic;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Leave
{
	public class AnnualLeaveWeekSummary : ObservableObject
	{
		public string PostingId { get; set; }

		public DateTime StartOfWeek { get; set; }

		public string Date { get; set; }

		public double AnnualLeavePercentage { get; set; }

		/// <summary>
		/// Built with the default number format for the current culture, so 12.5 gives "12.5%" in
		/// English cultures. It does not notify when AnnualLeavePercentage changes.
		/// </summary>
		public string PercentString => $"{AnnualLeavePercentage}%";

		public double UpperYellowLimit { get; set; }

		public double LowerYellowLimit { get; set; }

		public double UpperRedLimit { get; set; }

		public double LowerRedLimit { get; set; }

		public IEnumerable<OtherStaffLeaveSummary> OtherStaffLeaveSummaries { get; set;}


		private bool _isSelected;
		public bool IsSelected
		{
			get => _isSelected;
			set => SetProperty(ref _isSelected, value);
		}
	}
}
