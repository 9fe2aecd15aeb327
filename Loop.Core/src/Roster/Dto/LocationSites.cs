/*
 * Sits between LocationRosterV1.Sites and the site list, so callers reach each SolveZoLocationSite
 * as Sites.SolveZoLocationSite, one level deeper than the "sites" key.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationSites
        {
                public LocationSites()
                {
                }
                /// <summary>
                /// Omitting the argument leaves the list null, so callers should check for null
                /// before iterating.
                /// </summary>
                public LocationSites(IList<SolveZoLocationSite> solveZoLocationSite = default(IList<SolveZoLocationSite>))
                {
                        this.SolveZoLocationSite = solveZoLocationSite;
                }
                /// <summary>
                /// Maps the nested "solveZoLocationSite" array inside the "sites" object.
                /// </summary>
                [JsonProperty(PropertyName = "solveZoLocationSite")]
                public IList<SolveZoLocationSite> SolveZoLocationSite {get;set;}
        }
}
