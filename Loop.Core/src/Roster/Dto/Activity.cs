/*
 * Holds one identifier, which Json.NET writes and reads under the lowercase JSON key "id".
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class Activity
    {
        public Activity()
        {
        }

        public Activity(string id = null)
        {
            Id = id;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
