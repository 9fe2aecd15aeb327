/*
 * Carries only an identifier, serialized by Json.NET under the lowercase key "id".
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class ActivityType
    {
        public ActivityType()
        {
        }

        public ActivityType(string id = null)
        {
            Id = id;
        }

        /// <summary>
        /// A missing "id" in the JSON leaves this null.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
