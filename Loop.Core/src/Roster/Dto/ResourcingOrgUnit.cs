/*
 * Holds only a string id, which Newtonsoft.Json reads and writes under the lowercase key "id".
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto{
    public class ResourcingOrgUnit
    {
        public ResourcingOrgUnit() {}

        public ResourcingOrgUnit(string id = null)
        {
            Id = id;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
