/*
 * Envelope for the OData holiday list, keeping the "odata.metadata" string beside the rows.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.HealthRoster.PublicHolidays
{
    public class HealthRosterPublicHolidaysDto
    {
        [JsonProperty("odata.metadata")]
        public string OdataMetadata { get; set; }

        /// <summary>
        /// Renames the feed's "value" array to PublicHolidays; without the attribute this list
        /// would stay null.
        /// </summary>
        [JsonProperty("value")]
        public List<HealthRosterPublicHolidayDto> PublicHolidays { get; set; }
    }
}
