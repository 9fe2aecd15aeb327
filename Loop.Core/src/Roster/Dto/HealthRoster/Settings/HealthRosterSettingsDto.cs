/*
 * OData settings envelope that renames the "value" array to HealthRosterSettings and keeps the
 * "odata.metadata" string beside it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.HealthRoster.Settings

{
    public class HealthRosterSettingsDto
    {

        [JsonProperty("odata.metadata")]
        public string OdataMetadata { get; set; }

        [JsonProperty("value")]
        public List<HealthRosterSettingDto> HealthRosterSettings { get; set; }
    }
}
