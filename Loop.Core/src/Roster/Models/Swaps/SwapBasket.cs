using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Location;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Framework.Core.Common;

namespace Loop.Core.Roster.Models.Swaps
{
    /// <summary>
    /// One swap request in a list: who it is with and the starts of the two duties.
    /// </summary>
    public class SwapBasket
    {
        public int ID { get; set; }
        public string Status { get; set; }
        public DateTime? RequestedAt { get; set; }
        public string PersonName { get; set; }
        public string PersonPhoto { get; set; }
        public DateTime? OriginalDutyAssignmentStart { get; set; }
        public DateTime? ReplacementDutyAssignmentStart { get; set; }
    }

    /// <summary>
    /// One swap request with both duties, the other person and the notes written on it.
    /// </summary>
    public class SwapBasketDetails
    {
        public int SwapBasketId { get; set; }
        public short SwapBasketLockVersion { get; set; }
        public int SwapRecipientId { get; set; }
        public short SwapRecipientLockVersion { get; set; }
        public int? SwapCandidateId { get; set; }
        public string PersonName { get; set; }
        public string PersonPhoto { get; set; }
        public string PersonGrade { get; set; }
        public SwapDutyAssignment OriginalDutyAssignment { get; set; }
        public SwapDutyAssignment ReplacementDutyAssignment { get; set; }
        public ObservableRangeCollection<SwapNote> Notes { get; set; }
    }

    public class SwapNote
    {
        public string Text { get; set; }
        public string CreatedBy { get; set; }
        public string Created { get; set; }
    }

    public class SwapResponsibility
    {
        public string ShiftName { get; set; }
        public string ShiftColourOverrideStylistSuffix { get; set; }
    }

    /// <summary>
    /// One side of a swap: the duty with its times, place and icons.
    /// </summary>
    public class SwapDutyAssignment
    {
        public string ResourceRequirementType { get; set; }
        public string ShiftType { get; set; }
        public string ShiftName { get; set; }
        public string ShiftShortName { get; set; }
        public DateTime ActualStart { get; set; }
        public DateTime ActualEnd { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string ShiftDuration { get; set; }
        public LocationDetails LocationDetails { get; set; }
        public bool HasPayFlags { get; set; }
        public bool InCharge { get; set; }
        public bool IsOnCall { get; set; }
        public bool HasAdjustedTimes { get; set; }
        public bool HasAllowances { get; set; }
        public bool HasOvertime { get; set; }
        public List<string> Competences { get; set; }
        public IEnumerable<SwapResponsibility> Responsibilities { get; set; }
        public ObservableCollection<IconKey> DutyIcons { get; set; }
    }

    /// <summary>
    /// The checks of a proposed swap, one assessment a candidate.
    /// </summary>
    public class ProposedSwapAssessments
    {
        public bool HasViolations { get; set; }
        public bool HasCommandErrors { get; set; }
        public List<ProposedSwapAssessment> Assessments { get; set; }
    }

    public class ProposedSwapAssessment
    {
        public int SwapCandidateID { get; set; }
        public bool DutySwapHasWarnings { get; set; }
        public bool SwapCandidateHasWarnings { get; set; }
    }

    /// <summary>
    /// The first and last dates a duty of the unit may be swapped.
    /// </summary>
    public class OrgUnitSwapsConfiguration
    {
        public DateTime MinDateOfDutySwap { get; set; }
        public DateTime MaxDateOfDutySwap { get; set; }
    }

    /// <summary>
    /// The options of each swap candidate filter.
    /// </summary>
    public class FilterDetails
    {
        public List<KeyValue> Teams { get; set; }
        public List<KeyValue> Locations { get; set; }
        public List<KeyValue> Grades { get; set; }
        public List<KeyValue> GradeTypes { get; set; }
        public List<KeyValue> ShiftTypes { get; set; }
    }
}
