using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper for the JSON object "solveZoTeamRosterFilter", the list of filters that narrow team
    /// roster activities by activity type. The list may be null when the key is absent.
    /// </summary>
    public class ActivityTypes
    {

        
        
        /// <summary>
        /// Initializes a new instance of the ActivityTypes class.
        /// </summary>
        public ActivityTypes()
        {}

        /// <summary>
        /// Initializes a new instance of the ActivityTypes class.
        /// </summary>
        /// <param name="solveZoTeamRosterFilter">The Team Roster filters for
        /// Filtering activities by activity type..</param>

        public ActivityTypes(IList<SolveZoTeamRosterFilter> solveZoTeamRosterFilter = default(IList<SolveZoTeamRosterFilter>))
        {
            // The caller's list is stored by reference, so later changes to it show through this
            // property.
            SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
        }

        /// <summary>
        /// The Team Roster filters for Filtering activities by activity type.
        /// </summary>
        [JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
        public IList<SolveZoTeamRosterFilter> SolveZoTeamRosterFilter { get; set; }

    }
}
