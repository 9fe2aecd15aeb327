/*
 * Holds entitlement figures as doubles, a threshold flag, and lists of quarters and notes.
 */
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    public class EntitlementDetailsDto
    {
        public double TotalEntitlementUsed { get; set; }
        public bool IsTotalOutsideThresholds { get; set; }
        public double BaseCalculation { get; set; }
        public double ContinuousService { get; set; }
        public double CarryForward { get; set; }
        public double Lieu { get; set; }
        /// <summary>
        /// Only this amount is nullable, so it can be absent; unset doubles above read as 0.
        /// </summary>
        public double? AdjustedAmount { get; set; }
        public IList<LoopEntitlementQuarter> Quarters { get; set; }
        public IList<Note> Notes { get; set; }
    }
}
