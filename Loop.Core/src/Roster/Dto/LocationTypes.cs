/*
 * Holds a list of SolveZoTeamRosterFilter entries read from the JSON key
 * "solveZoTeamRosterFilter", and no other data.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationTypes
        {
                public LocationTypes()
                {
                }
                /// <summary>
                /// Has the same shape as Locations; the list stays null when it is not passed or is
                /// absent from the reply.
                /// </summary>
                public LocationTypes(IList<SolveZoTeamRosterFilter> solveZoTeamRosterFilter = default(IList<SolveZoTeamRosterFilter>))
                {
                        this.SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
                }
                [JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
                public IList<SolveZoTeamRosterFilter> SolveZoTeamRosterFilter {get;set;}
        }
}
