/*
 * The V1 counterpart of Locations, reading the same "solveZoTeamRosterFilter" key into
 * SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1 elements; LocationTypesLocationTypesV1 has the
 * identical shape.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationsLocationsV1
        {
                /// <summary>
                /// Newtonsoft.Json uses this parameterless constructor, so deserialization does not
                /// go through the annotated constructor.
                /// </summary>
                public LocationsLocationsV1()
                {
                }
                /// <summary>
                /// The V1 variant uses SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1 elements. Its
                /// list is null when omitted.
                /// </summary>
                public LocationsLocationsV1(IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> solveZoTeamRosterFilter = default(IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1>))
                {
                        this.SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
                }
                /// <summary>
                /// An empty JSON array gives an empty list, which is not the same as the null case.
                /// </summary>
                [JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
                public IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> SolveZoTeamRosterFilter {get;set;}
        }
}
