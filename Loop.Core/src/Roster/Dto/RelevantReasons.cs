using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Reason list keyed "solveZoRelevantReason"; a missing key gives null.
    /// </summary>
    public class RelevantReasons
    {
        public RelevantReasons() { }
        public RelevantReasons(IList<SolveZoRelevantReason> solveZoRelevantReason = null)
        {
            this.SolveZoRelevantReason = solveZoRelevantReason;
        }
        [JsonProperty(PropertyName = "solveZoRelevantReason")]
        public IList<SolveZoRelevantReason> SolveZoRelevantReason { get; set; }
    }
}
