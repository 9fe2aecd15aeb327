/*
 * Maps one standard shift reply: the metadata string, a string ID, and the JSON "ShortName" key
 * renamed to ShiftName.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.HealthRoster.Shifts

{
    public class HealthRosterStandardShiftDto
    {
        [JsonProperty("odata.metadata")]
        public string OdataMetadata { get; set; }

        [JsonProperty("ID")]
        public string ID { get; set; }

        [JsonProperty("ShortName")]
        public string ShiftName { get; set; }
    }
}
