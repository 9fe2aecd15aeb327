/*
 * Holds the values for one leave entitlement ring chart: the date range, the requested, approved,
 * planned, taken, remaining and total amounts, their labels and their visibility flags. Every
 * property is stored in its own field and set through SetProperty. No property is worked out from
 * another, so the caller must set every value and flag together.
 */
using System;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Leave
{
	public class LeaveEntitlementChartModel : ObservableObject
	{
		private string _startEndDate;
		public string StartEndDate
		{
			get => _startEndDate;
			set => SetProperty(ref _startEndDate, value);
		}

		/// <summary>
		/// This flag and IsPersonEntitlement are separate fields, and nothing here stops both from
		/// being true or both false.
		/// </summary>
		private bool _isPostingEntitlement;

		public bool IsPostingEntitlement
		{
			get => _isPostingEntitlement;
			set => SetProperty(ref _isPostingEntitlement, value);
		}

		private bool _isPersonEntitlement;
		public bool IsPersonEntitlement
		{
			get => _isPersonEntitlement;
			set => SetProperty(ref _isPersonEntitlement, value);
		}

		private string _coverage;
		public string Coverage
		{
			get => _coverage;
			set => SetProperty(ref _coverage, value);
		}

		private string _timeUnitShort;
		public string TimeUnitShort
		{
			get => _timeUnitShort;
			set => SetProperty(ref _timeUnitShort, value);
		}

		private string _timeUnitLong;
		public string TimeUnitLong
		{
			get => _timeUnitLong;
			set => SetProperty(ref _timeUnitLong, value);
		}

		private string _name;
		public string Name
		{
			get => _name;
			set => SetProperty(ref _name, value);
		}

		/// <summary>
		/// EndTimeNote and HasEndTimeNote are not linked, so setting a note does not turn on its
		/// flag.
		/// </summary>
		private string _endTimeNote;
		public string EndTimeNote
		{
			get => _endTimeNote;
			set => SetProperty(ref _endTimeNote, value);
		}

		private bool _hasEndTimeNote;
		public bool HasEndTimeNote
		{
			get => _hasEndTimeNote;
			set => SetProperty(ref _hasEndTimeNote, value);
		}

		/// <summary>
		/// Requested, Approved, Planned, Taken, Remaining and Total are stored as given. Remaining
		/// is never worked out from Total minus Taken here, so the caller must keep them
		/// consistent.
		/// </summary>
		private double _requested;
		public double Requested
		{
			get => _requested;
			set => SetProperty(ref _requested, value);
		}

		private double _approved;
		public double Approved
		{
			get => _approved;
			set => SetProperty(ref _approved, value);
		}

		private double _planned;
		public double Planned
		{
			get => _planned;
			set => SetProperty(ref _planned, value);
		}

		private double _taken;
		public double Taken
		{
			get => _taken;
			set => SetProperty(ref _taken, value);
		}

		private double _remaining;
		public double Remaining
		{
			get => _remaining;
			set => SetProperty(ref _remaining, value);
		}

		private double _total;
		public double Total
		{
			get => _total;
			set => SetProperty(ref _total, value);
		}

		/// <summary>
		/// TotalVisible, RemainingVisible and TakenVisible do not follow their amounts, so a zero
		/// Total is still shown while TotalVisible is true.
		/// </summary>
		private bool _totalVisible;
		public bool TotalVisible
		{
			get => _totalVisible;
			set => SetProperty(ref _totalVisible, value);
		}

		private string _note;
		public string Note
		{
			get => _note;
			set => SetProperty(ref _note, value);
		}

		/// <summary>
		/// The ring chart data is held apart from the amounts above, so changing Taken does not
		/// redraw the chart until a new RingChartModel is assigned.
		/// </summary>
		private RingChartModel _chartModel;
		public RingChartModel ChartModel
		{
			get => _chartModel;
			set => SetProperty(ref _chartModel, value);
		}

		private bool _remainingVisible;
		public bool RemainingVisible
		{
			get => _remainingVisible;
			set => SetProperty(ref _remainingVisible, value);
		}

		private bool _takenVisible;
		public bool TakenVisible
		{
			get => _takenVisible;
			set => SetProperty(ref _takenVisible, value);
		}

		/// <summary>
		/// StartDate and EndDate do not rebuild StartEndDate. The display string must be set
		/// separately whenever the dates change.
		/// </summary>
		private DateTime _startDate;
		public DateTime StartDate
		{
			get => _startDate;
			set => SetProperty(ref _startDate, value);
		}

		private DateTime _endDate;
		public DateTime EndDate
		{
			get => _endDate;
			set => SetProperty(ref _endDate, value);
		}
	}
}
