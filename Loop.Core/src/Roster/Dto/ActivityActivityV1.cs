/*
 * Wraps a single identifier that Json.NET maps to the JSON key "id"; no other state.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class ActivityActivityV1
    {
        public ActivityActivityV1()
        {
        }

        /// <summary>
        /// A call with no argument binds to the parameterless constructor, so Id stays null.
        /// </summary>
        public ActivityActivityV1(string id = null)
        {
            Id = id;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
