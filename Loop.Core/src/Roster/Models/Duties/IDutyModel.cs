/*
 * Declares a duty as a roster item with shift, duty, resource and non-effective classifications,
 * shift and activity names, and cancelled and header flags.
 */
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;

namespace Loop.Core.Roster.Models.Duties
{
    public interface IDutyModel : IRosterItem
    {
        ShiftType ShiftType { get; set; }

        DutyType DutyType { get; set; }

        ResourceRequirementType ResourceRequirementType { get; set; }

        NonEffectiveStatus NonEffectiveStatus { get; set; }

        NonEffectiveReasonGroup NonEffectiveReasonGroup { get; set; }

        bool IsHeaderVisible { get; set; }
        
        /// <summary>
        /// StartEndTime and IsForToday are get-only, so implementers derive them and callers cannot
        /// set them.
        /// </summary>
        string StartEndTime { get; }

        string ActivityName { get; set; }

        string ShiftShortName { get; set; }
        
        string ShiftName { get; set; }

        bool IsCancelled { get; set; }

        bool IsForToday { get; }
    }
}
