/*
 * One roster location inside a LocationViewSite, with its ID, name and telephone and the
 * activities held there under "locationActivities"; each LocationViewActivity then carries its own
 * duties.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationViewRosterLocation
        {
                public LocationViewRosterLocation()
                {
                }
                /// <summary>
                /// All parameters are optional and default to null, so an unset RosterLocationID
                /// stays null rather than 0.
                /// </summary>
                public LocationViewRosterLocation(IList<LocationViewActivity> locationActivities = default(IList<LocationViewActivity>), int? rosterLocationID = default(int?), string rosterLocationName = default(string), string telephone = default(string))
                {
                        this.LocationActivities = locationActivities;
                        this.RosterLocationID = rosterLocationID;
                        this.RosterLocationName = rosterLocationName;
                        this.Telephone = telephone;
                }
                /// <summary>
                /// The list may be null when the reply omits the key, so check it before walking
                /// down to activities and duties.
                /// </summary>
                [JsonProperty(PropertyName = "locationActivities")]
                public IList<LocationViewActivity> LocationActivities {get;set;}
                [JsonProperty(PropertyName = "rosterLocationID")]
                public int? RosterLocationID {get;set;}
                [JsonProperty(PropertyName = "rosterLocationName")]
                public string RosterLocationName {get;set;}
                [JsonProperty(PropertyName = "telephone")]
                public string Telephone {get;set;}
        }
}
