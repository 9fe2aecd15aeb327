/*
 * One settings row bound by property name. ExportGuid is typed object, so it keeps any JSON value
 * as a primitive or a JToken.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.HealthRoster.Settings
{
    public class HealthRosterSettingDto
    {
        public int ID { get; set; }

        public string SettingValue { get; set; }

        public string Description { get; set; }

        public object ExportGuid { get; set; }

        public string SettingTypeValue { get; set; }

        public int SettingType { get; set; }
    }
}
