/*
 * Holds a single string id, written to and read from JSON as "id".
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto{
    public class Shift
    {
        public Shift() {}

        public Shift(string id = null)
        {
            Id = id;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
