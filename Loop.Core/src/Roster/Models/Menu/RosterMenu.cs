/*
 * Holds the switches for the roster menu's optional entries and the title of the bank-duties
 * entry. Every property notifies through SetProperty. Each flag starts false and the title starts
 * null until the caller sets them. No property depends on another.
 */
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Menu
{
	public class RosterMenu : ObservableObject
	{
		private bool _canViewCallOuts;
		public bool CanViewCallOuts
		{
			get => _canViewCallOuts;
			set => SetProperty(ref _canViewCallOuts, value);
		}

		private bool _canViewLeave;
		public bool CanViewLeave
		{
			get => _canViewLeave;
			set => SetProperty(ref _canViewLeave, value);
		}

		private bool _canViewRequestDuty;
		public bool CanViewRequestDuty
		{
			get => _canViewRequestDuty;
			set => SetProperty(ref _canViewRequestDuty, value);
		}

		private bool _canViewAvailableBankDuties;
		public bool CanViewAvailableBankDuties
		{
			get => _canViewAvailableBankDuties;
			set => SetProperty(ref _canViewAvailableBankDuties, value);
		}

		private bool _canViewRecordAvailability;
		public bool CanViewRecordAvailability
		{
			get => _canViewRecordAvailability;
			set => SetProperty(ref _canViewRecordAvailability, value);
		}

		private bool _canViewClockInOut;
		public bool CanViewClockInOut
		{
			get => _canViewClockInOut;
			set => SetProperty(ref _canViewClockInOut, value);
		}

		/// <summary>
		/// This is the only text on the menu. It stays null until set, whatever the value of
		/// CanViewAvailableBankDuties.
		/// </summary>
		private string _availableBankDutiesTitle;
		public string AvailableBankDutiesTitle
		{
			get => _availableBankDutiesTitle;
			set => SetProperty(ref _availableBankDutiesTitle, value);
		}

		private bool _canViewTimesheets;
		public bool CanViewTimesheets
		{
			get => _canViewTimesheets;
			set => SetProperty(ref _canViewTimesheets, value);
		}
	}
}
