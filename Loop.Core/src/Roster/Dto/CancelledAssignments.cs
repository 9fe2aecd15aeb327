/*
 * Holds a list of SolveZoAssignedDutyDetailsOData under the JSON key of the same name.
 */
namespace Loop.Core.Roster.Dto
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class CancelledAssignments
    {
        public CancelledAssignments()
        {
        }


        public CancelledAssignments(IList<SolveZoAssignedDutyDetailsOData> solveZoAssignedDutyDetailsOData = null)
        {
            this.SolveZoAssignedDutyDetailsOData = solveZoAssignedDutyDetailsOData;
        }



        /// <summary>
        /// Newtonsoft.Json fills an IList&lt;T&gt; with a List&lt;T&gt;, but the property stays
        /// null if the key is missing, so an empty list and no list differ.
        /// </summary>
        [JsonProperty(PropertyName = "solveZoAssignedDutyDetailsOData")]
        public IList<SolveZoAssignedDutyDetailsOData> SolveZoAssignedDutyDetailsOData { get; set; }
    }
}
