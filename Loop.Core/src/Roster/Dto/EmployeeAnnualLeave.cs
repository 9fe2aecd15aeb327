using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// EmployeeAnnualLeave 
    /// </summary>
    public class EmployeeAnnualLeave
    {
        /// <summary>
        /// Parameterless constructor for EmployeeAnnualLeave
        /// </summary>
        public EmployeeAnnualLeave()
        {
        }

        /// <summary>
        /// Constructor for EmployeeAnnualLeave Leave
        /// </summary>
        /// <param name="solveZoEmployeeAnnualLeave">The SolveZoEmployeeAnnualLeave available in the response</param>
        public EmployeeAnnualLeave(System.Collections.Generic.IList<SolveZoEmployeeAnnualLeave> solveZoEmployeeAnnualLeave = default)
        {
            // The list is stored by reference, not copied, so later changes to the caller's list
            // show up here; null is allowed and is the default.
            this.SolveZoEmployeeAnnualLeave = solveZoEmployeeAnnualLeave;
        }

        /// <summary>
        /// Json wrapper for SolveZoEmployeeAnnualLeave
        /// </summary>
        [JsonProperty(PropertyName = "solveZoEmployeeAnnualLeave")]
        public System.Collections.Generic.IList<SolveZoEmployeeAnnualLeave> SolveZoEmployeeAnnualLeave { get; set; }
    }
}
