/*
 * Describes a physical site as of a given date, along with a nested LocationsRosterLocations
 * object. Newtonsoft.Json maps all of these through their JsonProperty names.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoLocationSite
    {
        public SolveZoLocationSite() { }

        public SolveZoLocationSite(LocationsRosterLocations locations = null, string validDate = null, string physicalLocationID = null, string physicalLocationName = null)
        {
            this.Locations = locations;
            this.ValidDate = validDate;
            this.PhysicalLocationID = physicalLocationID;
            this.PhysicalLocationName = physicalLocationName;
        }

        [JsonProperty(PropertyName = "locations")]
        public LocationsRosterLocations Locations {get;set;}


        /// <summary>
        /// ValidDate is a string, so any date format in the payload passes through unchanged and
        /// unchecked.
        /// </summary>
        [JsonProperty(PropertyName = "validDate")]
        public string ValidDate {get;set;}


        [JsonProperty(PropertyName = "physicalLocationID")]
        public string PhysicalLocationID {get;set;}


        [JsonProperty(PropertyName = "physicalLocationName")]
        public string PhysicalLocationName {get;set;}
    }
}
