/*
 * Deserialises an OData-style list of user preferences, with items under value and metadata under
 * its dotted key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.BankDuties
{
    public class UserPreferencesDto
    {
        [JsonProperty("odata.metadata")]
        public string OdataMetadata { get; set; }
        public List<UserPreferenceDto> value { get; set; }
    }
}
