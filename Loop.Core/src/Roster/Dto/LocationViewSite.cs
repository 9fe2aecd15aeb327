/*
 * One physical site at the top of a LocationView. It holds the roster locations on that site, the
 * site's ID and name, and a ValidDate that Newtonsoft.Json converts from the reply's date string.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationViewSite
        {
                public LocationViewSite()
                {
                }
                /// <summary>
                /// Every parameter defaults to null; ValidDate stays null when omitted rather than
                /// becoming DateTime.MinValue.
                /// </summary>
                public LocationViewSite(IList<LocationViewRosterLocation> locations = default(IList<LocationViewRosterLocation>), DateTime? validDate = default(DateTime?), int? physicalLocationID = default(int?), string physicalLocationName = default(string))
                {
                        this.Locations = locations;
                        this.ValidDate = validDate;
                        this.PhysicalLocationID = physicalLocationID;
                        this.PhysicalLocationName = physicalLocationName;
                }
                /// <summary>
                /// Each LocationViewRosterLocation here leads on to activities, then duties, then
                /// assignments.
                /// </summary>
                [JsonProperty(PropertyName = "locations")]
                public IList<LocationViewRosterLocation> Locations {get;set;}
                [JsonProperty(PropertyName = "validDate")]
                public System.DateTime? ValidDate {get;set;}
                [JsonProperty(PropertyName = "physicalLocationID")]
                public int? PhysicalLocationID {get;set;}
                [JsonProperty(PropertyName = "physicalLocationName")]
                public string PhysicalLocationName {get;set;}
        }
}
