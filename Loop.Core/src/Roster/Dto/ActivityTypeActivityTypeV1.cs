/*
 * Holds a single identifier that Json.NET reads and writes as "id"; either constructor may create
 * it.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class ActivityTypeActivityTypeV1
    {
        public ActivityTypeActivityTypeV1()
        {
        }

        /// <summary>
        /// Passing null here gives the same result as the parameterless constructor.
        /// </summary>
        public ActivityTypeActivityTypeV1(string id = null)
        {
            Id = id;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
