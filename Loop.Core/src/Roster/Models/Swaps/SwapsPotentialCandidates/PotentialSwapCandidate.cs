using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Loop.Core.Abstractions;

namespace Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates
{
    /// <summary>
    /// A person who could take the user's duty, with the duty of theirs that would come back.
    /// </summary>
    public class PotentialSwapCandidate
    {
        public int Id { get; set; }
        public int PersonId { get; set; }
        public int RecipientPostingId { get; set; }
        public string Name { get; set; }
        public byte[] Photo { get; set; }
        public string Grade { get; set; }
        public int GradeId { get; set; }
        public int GradeTypeId { get; set; }
        public int LocationId { get; set; }
        public bool IsGradeVisible { get; set; }
        public string Team { get; set; }
        public DateTime? CandidateOriginalDutyAssignmentStart { get; set; }
        public string CandidateOriginalDutyAssignmentShiftType { get; set; }
        public string CandidateOriginalDutyAssignmentShiftShortName { get; set; }

        /// <summary>
        /// The name without accents, so that a search for "Zoe" finds "Zoë". Never null.
        /// </summary>
        public string NormalizedName
        {
            get
            {
                var decomposed = (Name ?? string.Empty).Normalize(NormalizationForm.FormD);
                var letters = decomposed.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark);
                return new string(letters.ToArray()).Normalize(NormalizationForm.FormC);
            }
        }
    }

    /// <summary>
    /// One filter of the swap candidate search, titled with its translated type name.
    /// </summary>
    public class SwapCandidateDutiesSetting
    {
        public SwapCandidateDutiesSetting(SwapCandidateDutiesFilterSettingType filterSettingType, ILocalizationService localizationService)
        {
            FilterSettingType = filterSettingType;
            Title = localizationService.Translate(filterSettingType.ToString());
        }

        public SwapCandidateDutiesFilterSettingType FilterSettingType { get; }
        public string Title { get; }
    }
}
