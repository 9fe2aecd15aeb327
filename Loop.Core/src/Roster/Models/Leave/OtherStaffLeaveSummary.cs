/*
 * Holds one colleague's leave entry for the team leave calendar as a plain set of settable
 * properties implementing ILeaveItem. Nothing is derived or checked here, so whoever fills it must
 * keep the related values consistent.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Roster.Enums;

namespace Loop.Core.Roster.Models.Leave
{
    /// <summary>
    /// A colleague's leave in a team's leave calendar.
    /// </summary>
    public class OtherStaffLeaveSummary : ILeaveItem
    {
        public string NonEffectivePeriodId { get; set; }
        public string ExternalIdentity { get; set; }
        public string Forename { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string ProfileImageUrl { get; set; }
        public string Grade { get; set; }
        public bool IsGradeVisible { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// StartTime and EndTime are text, separate from the DateTime dates. Nothing here ties them
        /// to StartDate or EndDate.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        /// <summary>
        /// A ready-made text form kept beside the dates. It is not recomputed when StartDate or
        /// EndDate change.
        /// </summary>
        public string DatesRange { get; set; }
        public bool IsPartial { get; set; }
        public NonEffectiveStatus NonEffectiveStatus { get; set; }
        public NonEffectivePayrollState NonEffectivePayrollState { get; set; }
        public bool IsInFuture { get; set; }
        public bool HasWarnings { get; set; }
        public bool HasNotes { get; set; }
        /// <summary>
        /// This may be null, because nothing here creates the list.
        /// </summary>
        public List<LeaveIconKey> Icons { get; set; }
    }
}
