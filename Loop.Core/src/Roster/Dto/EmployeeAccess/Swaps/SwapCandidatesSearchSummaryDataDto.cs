/*
 * Swap candidate search data as the employee access service sends it. The search summary reports
 * how far the search has got and lists the candidates found so far, each with the duty of theirs
 * that would be swapped. The filter details give the teams, locations, grades, grade types and
 * shift types to narrow that list. The unit configuration bounds the dates a swap may fall on. The
 * assessments then report warnings for each proposed candidate.
 */
using System;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto.EmployeeAccess.Swaps
{
    public class SwapCandidatesSearchSummaryDataDto
    {
        public SwapCandidatesSearchSummaryDto SwapCandidatesSearchSummary { get; set; }
    }

    /// <summary>
    /// The progress of a swap candidate search and the candidates found so far.
    /// </summary>
    public class SwapCandidatesSearchSummaryDto
    {
        public int SwapBasketID { get; set; }
        public string SwapBasketStatus { get; set; }
        /// <summary>
        /// This lock version is a short, like the one in SwapBasketDetailsInfoDto, and it belongs
        /// to the basket as it stood when the summary was made.
        /// </summary>
        public short SwapBasketLockVersion { get; set; }
        /// <summary>
        /// These two counts give the search's progress. For example, 10 processed of 40 total means
        /// a quarter of the potential candidates have been checked.
        /// </summary>
        public int TotalPotentialCandidates { get; set; }
        public int ProcessedPotentialCandidates { get; set; }
        public List<PotentialSwapCandidateDto> SwapCandidates { get; set; }
    }

    /// <summary>
    /// A person who could take the duty, with the duty of theirs that would be swapped.
    /// PersonId may be 0, and the photo then carries it.
    /// </summary>
    public class PotentialSwapCandidateDto
    {
        public int SwapCandidateID { get; set; }
        public int PersonId { get; set; }
        public int RecipientPostingId { get; set; }
        public string Name { get; set; }
        public PersonPhoto Photo { get; set; }
        public string Grade { get; set; }
        public int GradeId { get; set; }
        public int GradeTypeId { get; set; }
        public int LocationId { get; set; }
        public string Team { get; set; }
        public DateTime? OriginalDutyAssignmentStart { get; set; }
        public string OriginalDutyAssignmentShiftType { get; set; }
        public string OriginalDutyAssignmentShiftShortName { get; set; }
    }

    public class SwapFilterDetailsDataDto
    {
        public SwapFilterDetailsDto FilterDetails { get; set; }
    }

    /// <summary>
    /// The values the swap candidates can be filtered by.
    /// </summary>
    public class SwapFilterDetailsDto
    {
        /// <summary>
        /// The teams, locations, grades and grade types are id–name pairs.
        /// </summary>
        public List<SwapFilterItemDto> Teams { get; set; }
        public List<SwapFilterItemDto> Locations { get; set; }
        public List<SwapFilterItemDto> Grades { get; set; }
        public List<SwapFilterItemDto> GradeTypes { get; set; }
        /// <summary>
        /// The shift types have no Id, only a Name and a separate DisplayText.
        /// </summary>
        public List<SwapShiftTypeDto> ShiftTypes { get; set; }
    }

    public class SwapFilterItemDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class SwapShiftTypeDto
    {
        public string Name { get; set; }
        public string DisplayText { get; set; }
    }

    public class OrgUnitSwapsConfigurationDataDto
    {
        public OrgUnitSwapsConfigurationDto OrgUnitSwapsConfigurationDto { get; set; }
    }

    public class OrgUnitSwapsConfigurationDto
    {
        /// <summary>
        /// These are the earliest and latest dates the unit allows a duty swap on.
        /// </summary>
        public DateTime MinDateOfDutySwap { get; set; }
        public DateTime MaxDateOfDutySwap { get; set; }
    }

    public class ProposedSwapAssessmentsResponseDto
    {
        public ProposedSwapAssessmentsDto ProposedSwapAssessments { get; set; }
    }

    public class ProposedSwapAssessmentsDto
    {
        /// <summary>
        /// These two flags sum up the whole assessment. HasCommandErrors covers the check itself
        /// failing, apart from any rule violations.
        /// </summary>
        public bool HasViolations { get; set; }
        public bool HasCommandErrors { get; set; }
        public List<ProposedSwapAssessmentDto> Assessments { get; set; }
    }

    public class ProposedSwapAssessmentDto
    {
        /// <summary>
        /// Each assessment refers to a candidate by the same SwapCandidateID that
        /// PotentialSwapCandidateDto carries.
        /// </summary>
        public int SwapCandidateID { get; set; }
        /// <summary>
        /// The warnings are kept apart for the two sides. DutySwap is the requester's duty and
        /// SwapCandidate is the duty of the person asked, as in the basket DTOs.
        /// </summary>
        public bool DutySwapHasWarnings { get; set; }
        public bool SwapCandidateHasWarnings { get; set; }
    }
}
