using System;
using Loop.Core.Roster.Enums;

namespace Loop.Core.Roster.Models.Leave
{
    /// <summary>
    /// Leave entry for display. Every member is settable, so flags such as IsInFuture and
    /// HasWarnings are stored values that are not worked out from StartDate and EndDate here.
    /// </summary>
    public interface ILeaveItem
    {
        /// <summary>
        /// NonEffectiveStatus
        /// </summary>
        NonEffectiveStatus NonEffectiveStatus { get; set; }

        /// <summary>
        /// NonEffectivePayrollState
        /// </summary>
        NonEffectivePayrollState NonEffectivePayrollState { get; set; }

        /// <summary>
        /// StartDate
        /// </summary>
        DateTime StartDate { get; set; }

        /// <summary>
        /// EndDate
        /// </summary>
        DateTime EndDate { get; set; }

        /// <summary>
        /// IsInFuture
        /// </summary>
        bool IsInFuture { get; set; }

        /// <summary>
        /// HasWarnings
        /// </summary>
        bool HasWarnings { get; set; }

        /// <summary>
        /// HasNotes
        /// </summary>
        bool HasNotes { get; set; }
    }
}
