/*
 * Holds two independent lists of LoopOtherStaffDuty for JSON through Newtonsoft.Json. One is read
 * from the PascalCase key "OtherStaffDutyAssignments" and the other from "loopOtherStaffDutys",
 * and nothing here links or merges them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class LoopOtherStaffDuties
    {
        public LoopOtherStaffDuties()
        {
        }

        /// <summary>
        /// The first positional argument fills LoopOtherStaffDutys, not the list declared first
        /// below, so name the arguments when calling.
        /// </summary>
        public LoopOtherStaffDuties(
            IList<LoopOtherStaffDuty> loopOtherStaffDutys = null,
            IList<LoopOtherStaffDuty> otherStaffDutyAssignments = null)
        {
            LoopOtherStaffDutys = loopOtherStaffDutys;
            OtherStaffDutyAssignments = otherStaffDutyAssignments;
        }

        [JsonProperty(PropertyName = "OtherStaffDutyAssignments")]
        public IList<LoopOtherStaffDuty> OtherStaffDutyAssignments { get; set; }

        [JsonProperty(PropertyName = "loopOtherStaffDutys")]
        public IList<LoopOtherStaffDuty> LoopOtherStaffDutys { get; set; }
    }
}
