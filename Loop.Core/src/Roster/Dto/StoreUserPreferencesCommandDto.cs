/*
 * Request body that carries a key, a preference ID and the preferences payload, each a string
 * under its camel-case JSON name.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class StoreUserPreferencesCommandDto
    {
        public StoreUserPreferencesCommandDto()
        {
        }

        /// <summary>
        /// Every argument defaults to null. Under Newtonsoft's default null handling, omitted
        /// arguments are written as JSON nulls rather than dropped.
        /// </summary>
        public StoreUserPreferencesCommandDto(string key = default, string preferenceId = default, string preferences = default)
        {
            Key = key;
            PreferenceId = preferenceId;
            Preferences = preferences;
        }

        [JsonProperty(PropertyName = "key")]
        public string Key { get; set; }

        [JsonProperty(PropertyName = "preferenceId")]
        public string PreferenceId { get; set; }

        [JsonProperty(PropertyName = "preferences")]
        public string Preferences { get; set; }
    }
}
