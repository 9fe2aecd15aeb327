using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper for a list under the JSON key "solveZoOvertime".
    /// </summary>
    public class Overtimes
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Overtimes" /> class.
        /// </summary>
        public Overtimes() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Overtimes" /> class.
        /// </summary>
        /// <param name="solveZoOvertime">solveZoOvertime.</param>
        public Overtimes(IList<SolveZoOvertime> solveZoOvertime = default(IList<SolveZoOvertime>))
        {
            // The reference is kept as given, with no copy. A missing argument leaves null.
            this.SolveZoOvertime = solveZoOvertime;
        }

        /// <summary>
        /// Gets or Sets SolveZoOvertime
        /// </summary>
        [JsonProperty(PropertyName = "solveZoOvertime")]
        public IList<SolveZoOvertime> SolveZoOvertime { get; set; }
    }
}
