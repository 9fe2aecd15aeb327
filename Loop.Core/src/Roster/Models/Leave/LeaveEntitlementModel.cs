using System;
using System.Collections.Generic;
using Loop.Core.Roster.Enums;
using Loop.Core.Utilities;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Leave
{
    /// <summary>
    /// One leave entitlement period: its figures in TimeUnit (hours or days) and how it is shown.
    /// A fake entitlement stands for leave that is not held against a real entitlement.
    /// </summary>
    public class LeaveEntitlementModel : ObservableObject
    {
        private bool _isSelected;

        public string EntitlementId { get; set; }
        public string PostingId { get; set; }
        public string UnitLongName { get; set; }
        public string PostTitle { get; set; }
        public string EntitlementTypeName { get; set; }
        public string Coverage { get; set; }
        public string Date { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool EndDateWasMaxOrDefault { get; set; }
        public string StartEndDate { get; set; }
        public LeaveEntitlementBasis Basis { get; set; }
        public LeaveEntitlementUnits Units { get; set; }
        public TimeUnit TimeUnit { get; set; }
        public double Planned { get; set; }
        public double Requested { get; set; }
        public double Remaining { get; set; }
        public double Taken { get; set; }
        public double Total { get; set; }
        public string UnitsRemaining { get; set; }
        public bool RemainingVisible { get; set; }
        public double DaysOrHoursUntilEnd { get; set; }
        public double DefaultPersonNonEffectiveMinsPerDay { get; set; }
        public bool IsFakeEntitlement { get; set; }
        public bool IsPostingEntitlement { get; set; }
        public bool IsPersonEntitlement { get; set; }
        public bool IsActive { get; set; }
        public NonEffectiveReasonGroup ReasonGroup { get; set; }
        public LeaveType LeaveType { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// The kind of leave the entitlement is for, from the group of its reasons.
        /// </summary>
        public void SetLeaveType(NonEffectiveReasonGroup reasonGroup)
        {
            LeaveType = reasonGroup switch
            {
                NonEffectiveReasonGroup.AnnualLeave => LeaveType.Annual,
                NonEffectiveReasonGroup.StudyLeave => LeaveType.Study,
                NonEffectiveReasonGroup.Sickness => LeaveType.Sickness,
                NonEffectiveReasonGroup.Parenting => LeaveType.Parenting,
                _ => LeaveType.Other
            };
        }
    }

    /// <summary>
    /// The share of the entitlement used in each quarter, in percent, against the thresholds.
    /// </summary>
    public class LeavePerQuarterModel
    {
        public double TotalValue { get; set; }
        public double Q1Value { get; set; }
        public double Q2Value { get; set; }
        public double Q3Value { get; set; }
        public double Q4Value { get; set; }
        public double LowerThresholdValue { get; set; }
        public double UpperThresholdValue { get; set; }
        public string Thresholds { get; set; }
        public string FormattedTotalValue { get; private set; }
        public string FormattedQ1Value { get; private set; }
        public string FormattedQ2Value { get; private set; }
        public string FormattedQ3Value { get; private set; }
        public string FormattedQ4Value { get; private set; }

        /// <summary>
        /// The values as percent texts, e.g. 12.5 gives "12.5%".
        /// </summary>
        public void SetFormattedValues()
        {
            FormattedTotalValue = $"{TotalValue}%";
            FormattedQ1Value = $"{Q1Value}%";
            FormattedQ2Value = $"{Q2Value}%";
            FormattedQ3Value = $"{Q3Value}%";
            FormattedQ4Value = $"{Q4Value}%";
        }
    }

    /// <summary>
    /// The segments of a ring chart, drawn in order with a gap of Break between them.
    /// </summary>
    public class RingChartModel
    {
        public List<double> Values { get; set; }
        public double Break { get; set; }
    }
}
