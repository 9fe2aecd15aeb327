/*
 * Combines a LocationSites object, read from "sites", with the rostering data for a selected week,
 * read from "personalRosterSelectedWeek".
 */
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationRosterV1
        {
                public LocationRosterV1()
                {
                }
                /// <summary>
                /// Either argument may be omitted; each missing one stays null, as does each JSON
                /// key that the reply leaves out.
                /// </summary>
                public LocationRosterV1(LocationSites sites = default(LocationSites), SolveZoRosteringODataSolveZoRosteringODataV1 personalRosterSelectedWeek = default(SolveZoRosteringODataSolveZoRosteringODataV1))
                {
                        this.Sites = sites;
                        this.PersonalRosterSelectedWeek = personalRosterSelectedWeek;
                }
                /// <summary>
                /// Reach the site list through Sites.SolveZoLocationSite, and check Sites itself
                /// for null first.
                /// </summary>
                [JsonProperty(PropertyName = "sites")]
                public LocationSites Sites {get;set;}
                [JsonProperty(PropertyName = "personalRosterSelectedWeek")]
                public SolveZoRosteringODataSolveZoRosteringODataV1 PersonalRosterSelectedWeek {get;set;}
        }
}
