/*
 * Holds the breakdown of a person's leave entitlement, with notes for the period and a per-quarter
 * model. CanViewEntitlementDetails is fixed by the constructor. AdjustedAmount is the only value
 * that drives another property.
 */
using Loop.Core.Roster.Models.Duties;
using Loop.Framework.Core.Mvvm;
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.Leave
{
	public class LeaveEntitlementDetailsModel : ObservableObject
	{
		public LeaveEntitlementDetailsModel(bool canViewEntitlementDetails)
		{
			CanViewEntitlementDetails = canViewEntitlementDetails;
		}

		public bool CanViewEntitlementDetails { get; }

		private double _base;
		public double Base
		{
			get => _base;
			set => SetProperty(ref _base, value);
		}


		private double _carryForward;
		public double CarryForward
		{
			get => _carryForward;
			set => SetProperty(ref _carryForward, value);
		}


		private double _inLieu;
		public double InLieu
		{
			get => _inLieu;
			set => SetProperty(ref _inLieu, value);
		}

		private double? _adjustedAmount;
		public double? AdjustedAmount
		{
			get => _adjustedAmount;
			set
			{
				// IsAdjustedAmountVisible reads the field and has no setter, so its change must be
				// raised here by hand. This call runs even when the value did not change, and
				// setting null hides the adjusted amount.
				SetProperty(ref _adjustedAmount, value);
				RaisePropertyChanged(nameof(IsAdjustedAmountVisible));
			}
		}

		public bool IsAdjustedAmountVisible => _adjustedAmount.HasValue;

		private double _continuousService;
		public double ContinuousService
		{
			get => _continuousService;
			set => SetProperty(ref _continuousService, value);
		}

		/// <summary>
		/// Stored as given, not summed from Base, CarryForward, InLieu and ContinuousService, so
		/// the caller must keep the total consistent.
		/// </summary>
		private double _inTotalSum;
		public double InTotalSum
		{
			get => _inTotalSum;
			set => SetProperty(ref _inTotalSum, value);
		}

		private double _totalEntitlementUsed;
		public double TotalEntitlementUsed
		{
			get => _totalEntitlementUsed;
			set => SetProperty(ref _totalEntitlementUsed, value);
		}

		private bool _totalOutsideThresholds;
		public bool TotalOutsideThresholds
		{
			get => _totalOutsideThresholds;
			set => SetProperty(ref _totalOutsideThresholds, value);
		}

		/// <summary>
		/// This is a plain auto-property, so assigning new notes raises no change notification.
		/// </summary>
		public IEnumerable<DutyNote> EntitlementPeriodNotes { get; set; }

		private LeavePerQuarterModel _leavePerQuarterModel;

		public LeavePerQuarterModel LeavePerQuarter
		{
			get => _leavePerQuarterModel;
			set => SetProperty(ref _leavePerQuarterModel, value);
		}
	}
}
