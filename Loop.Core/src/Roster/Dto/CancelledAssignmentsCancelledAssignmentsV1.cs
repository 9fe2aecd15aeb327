namespace Loop.Core.Roster.Dto
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// The JSON name stays "solveZoAssignedDutyDetailsOData", but the items are the V1 duty
    /// assignment type.
    /// </summary>
    public class CancelledAssignmentsCancelledAssignmentsV1
    {
        public CancelledAssignmentsCancelledAssignmentsV1()
        {
        }


        public CancelledAssignmentsCancelledAssignmentsV1(IList<SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1> solveZoAssignedDutyDetailsOData = null)
        {
            this.SolveZoAssignedDutyDetailsOData = solveZoAssignedDutyDetailsOData;
        }



        [JsonProperty(PropertyName = "solveZoAssignedDutyDetailsOData")]
        public IList<SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1> SolveZoAssignedDutyDetailsOData { get; set; }
    }
}
