/*
 * Holds one string id, keyed "id" in JSON.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto{
    public class ShiftShiftV1
    {
        public ShiftShiftV1() {}

        /// <summary>
        /// Passing null here leaves Id null, as the parameterless constructor does.
        /// </summary>
        public ShiftShiftV1(string id = null)
        {
            Id = id;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
