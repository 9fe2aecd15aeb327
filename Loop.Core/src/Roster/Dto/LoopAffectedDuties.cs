/*
 * Holds the LoopDutyAssignmentsLoopDutyAssignment entries found under the JSON key
 * "dutyAssignments", and nothing else.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LoopAffectedDuties
        {
                public LoopAffectedDuties()
                {
                }
                /// <summary>
                /// Omitting the argument leaves DutyAssignments null, while an empty JSON array
                /// gives an empty list instead.
                /// </summary>
                public LoopAffectedDuties(IList<LoopDutyAssignmentsLoopDutyAssignment> dutyAssignments = default(IList<LoopDutyAssignmentsLoopDutyAssignment>))
                {
                        this.DutyAssignments = dutyAssignments;
                }
                [JsonProperty(PropertyName = "dutyAssignments")]
                public IList<LoopDutyAssignmentsLoopDutyAssignment> DutyAssignments {get;set;}
        }
}
