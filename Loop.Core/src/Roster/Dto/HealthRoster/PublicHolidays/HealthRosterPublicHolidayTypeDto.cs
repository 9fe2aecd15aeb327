/*
 * Describes a public holiday's type by ID, code, description and an IsObsolete flag, with every
 * key bound by property name.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.HealthRoster.PublicHolidays

{
    public class HealthRosterPublicHolidayTypeDto
    {
        public int ID { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public bool IsObsolete { get; set; }
    }
}
