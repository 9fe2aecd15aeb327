/*
 * A variant of LocationTypes whose list elements are
 * SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1 rather than SolveZoTeamRosterFilter; the JSON
 * key "solveZoTeamRosterFilter" is the same.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationTypesLocationTypesV1
        {
                public LocationTypesLocationTypesV1()
                {
                }
                public LocationTypesLocationTypesV1(IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> solveZoTeamRosterFilter = default(IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1>))
                {
                        this.SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
                }
                /// <summary>
                /// Because both classes use the same key, the class a reply is read into depends
                /// only on the type passed to the deserializer.
                /// </summary>
                [JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
                public IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> SolveZoTeamRosterFilter {get;set;}
        }
}
