using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 shape of ActivityTypes. The JSON key is the same, but the elements are the V1 filter
    /// type, so the two classes cannot be swapped when deserializing.
    /// </summary>
    public class ActivityTypesActivityTypesV1
    {

        
        
        /// <summary>
        /// Initializes a new instance of the ActivityTypesActivityTypesV1
        /// class.
        /// </summary>
        public ActivityTypesActivityTypesV1()
        {}

        /// <summary>
        /// Initializes a new instance of the ActivityTypesActivityTypesV1
        /// class.
        /// </summary>
        /// <param name="solveZoTeamRosterFilter">The Team Roster filters for
        /// Filtering activities by activity type..</param>

        public ActivityTypesActivityTypesV1(IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> solveZoTeamRosterFilter = default(IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1>))
        {
            // Stores the given list as is. With no argument the property stays null, not empty.
            SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
        }

        /// <summary>
        /// The Team Roster filters for Filtering activities by activity type.
        /// </summary>
        [JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
        public IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> SolveZoTeamRosterFilter { get; set; }

    }
}
