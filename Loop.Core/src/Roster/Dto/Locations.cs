/*
 * Holds a list of SolveZoTeamRosterFilter entries from "solveZoTeamRosterFilter", with the same
 * shape and key as LocationTypes.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class Locations
        {
                public Locations()
                {
                }
                /// <summary>
                /// Omitting the argument, or receiving a reply without the key, leaves the list
                /// null.
                /// </summary>
                public Locations(IList<SolveZoTeamRosterFilter> solveZoTeamRosterFilter = default(IList<SolveZoTeamRosterFilter>))
                {
                        this.SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
                }
                [JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
                public IList<SolveZoTeamRosterFilter> SolveZoTeamRosterFilter {get;set;}
        }
}
