/*
 * Maps one org unit reply: the metadata string, an ID kept as a string, and the JSON "Name" key
 * renamed to UnitName.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.HealthRoster.OrgUnits

{
    public class HealthRosterOrgUnitDto
    {
        [JsonProperty("odata.metadata")]
        public string OdataMetadata { get; set; }

        [JsonProperty("ID")]
        public string ID { get; set; }

        [JsonProperty("Name")]
        public string UnitName { get; set; }
    }
}
