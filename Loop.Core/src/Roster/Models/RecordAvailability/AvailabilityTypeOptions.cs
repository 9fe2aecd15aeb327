/*
 * Deserializes a JSON list of availability type options along with its metadata entry.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.RecordAvailability
{
    public class AvailabilityTypeOptions
    {
        /// <summary>
        /// The JSON key contains a dot, so the attribute maps it to a valid C# name.
        /// </summary>
        [JsonProperty("odata.metadata")]
        public string OdataMetadata { get; set; }
        public List<AvailabilityTypeOption> value { get; set; }
    }
}
