/*
 * Carries a timesheet submission for one posting: confirmed start and end, rest time as a whole
 * number, a note, and a flag to ignore confirmation state.
 */
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.CloudStaff
{
	public class TimesheetRequest : ObservableObject
	{
		public string CloudStaffPostingId { get; set; }
		public DateTime ConfirmedStart { get; set; }
		public DateTime ConfirmedEnd { get; set; }
		public int RestTime { get; set; }
		public string Note { get; set; }
		public bool IgnoreConfirmationState { get; set; }
	}
}
