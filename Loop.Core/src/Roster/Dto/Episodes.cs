using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Episodes 
    /// </summary>
    public class Episodes
    {
        /// <summary>
        /// Parameterless constructor for Episodes
        /// </summary>
        public Episodes()
        {
        }

        /// <summary>
        /// Constructor for Episodes
        /// </summary>
        /// <param name="solveZoEpisode">The Episodes available in the response</param>
        public Episodes(System.Collections.Generic.IList<SolveZoEpisode> solveZoEpisode = default)
        {
            // The list is stored by reference, not copied, so later changes to the caller's list
            // show up here; null is allowed and is the default.
            this.SolveZoEpisode = solveZoEpisode;
        }

        /// <summary>
        /// Json wrapper for SolveZoEpisode
        /// </summary>
        [JsonProperty(PropertyName = "solveZoEpisode")]
        public IList<SolveZoEpisode> SolveZoEpisode { get; set; }
    }
}
