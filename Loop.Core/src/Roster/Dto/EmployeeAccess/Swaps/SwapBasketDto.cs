using System;
using System.Collections.Generic;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Dto.EmployeeAccess.Swaps
{
    /// <summary>
    /// One swap basket in a list. The "DutySwap" starts are the requester's duties, the
    /// "Candidate" starts those of the person asked.
    /// </summary>
    public class SwapBasketDto
    {
        public int SwapBasketID { get; set; }
        public string SwapBasketStatus { get; set; }
        public DateTime? RequestedAt { get; set; }
        public string PersonName { get; set; }
        public PersonPhoto PersonPhoto { get; set; }
        public DateTime? DutySwapOriginalStart { get; set; }
        public DateTime? DutySwapReplacementStart { get; set; }
        public DateTime? CandidateOriginalStart { get; set; }
        public DateTime? CandidateReplacementStart { get; set; }
    }

    public class SwapBasketDetailsDto
    {
        public SwapBasketDetailsInfoDto SwapBasketDetails { get; set; }
    }

    public class SwapBasketDetailsInfoDto
    {
        public int SwapBasketID { get; set; }
        public short SwapBasketLockVersion { get; set; }
        public int SwapRecipientID { get; set; }
        public short SwapRecipientLockVersion { get; set; }
        public IList<NonEffNoteV1> Notes { get; set; }
        public SwapDutyAssignmentDto DutySwapOriginalDutyAssignment { get; set; }
        public SwapDutyAssignmentDto DutySwapReplacementDutyAssignment { get; set; }
        public SwapDutyAssignmentDto CandidateOriginalDutyAssignment { get; set; }
        public SwapDutyAssignmentDto CandidateReplacementDutyAssignment { get; set; }
    }

    /// <summary>
    /// One duty of a swap with the person who holds it. ShiftDuration is in minutes.
    /// </summary>
    public class SwapDutyAssignmentDto
    {
        public string PersonName { get; set; }
        public PersonPhoto PersonPhoto { get; set; }
        public string PersonGrade { get; set; }
        public string ResourceRequirementType { get; set; }
        public string ShiftType { get; set; }
        public string ShiftName { get; set; }
        public string ShiftShortName { get; set; }
        public DateTime? ActualStart { get; set; }
        public DateTime? ActualEnd { get; set; }
        public int? ShiftDuration { get; set; }
        public LocationDetails LocationDetails { get; set; }
        public bool HasPayFlags { get; set; }
        public bool IsInCharge { get; set; }
        public bool HasAdjustedTimes { get; set; }
        public bool HasAllowances { get; set; }
        public bool HasOvertime { get; set; }
        public IEnumerable<string> Competences { get; set; }
        public IEnumerable<SwapResponsibilityDto> Responsibilities { get; set; }
    }

    public class SwapResponsibilityDto
    {
        public string ShiftName { get; set; }
        public string ShiftColourOverrideStylistSuffix { get; set; }
    }

    /// <summary>
    /// How many swap baskets the user has in each status.
    /// </summary>
    public class SwapBasketsSummaryData
    {
        public IEnumerable<SwapBasketSummaryDto> SwapBasketsSummary { get; set; }
    }

    public class SwapBasketSummaryDto
    {
        public string Status { get; set; }
        public int Count { get; set; }
    }

    /// <summary>
    /// One option of a swap candidate filter. SearchField is the value matched when it differs
    /// from the shown Name.
    /// </summary>
    public class KeyValue : ObservableObject
    {
        private bool _isSelected;

        public int Id { get; set; }
        public string Name { get; set; }
        public string SearchField { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
