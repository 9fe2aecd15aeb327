using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Carries SolveZoOvertimeV1 items under the same "solveZoOvertime" key that Overtimes uses.
    /// </summary>
    public class OvertimesV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OvertimesV1" /> class.
        /// </summary>
        public OvertimesV1() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OvertimesV1" /> class.
        /// </summary>
        /// <param name="solveZoOvertime">solveZoOvertime.</param>
        public OvertimesV1(IList<SolveZoOvertimeV1> solveZoOvertime = default(IList<SolveZoOvertimeV1>))
        {
            // Stores the given list reference without copying it. Null unless supplied.
            this.SolveZoOvertime = solveZoOvertime;
        }

        /// <summary>
        /// Gets or Sets SolveZoOvertime
        /// </summary>
        [JsonProperty(PropertyName = "solveZoOvertime")]
        public IList<SolveZoOvertimeV1> SolveZoOvertime { get; set; }
    }
}
