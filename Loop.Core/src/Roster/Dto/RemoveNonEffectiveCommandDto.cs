/*
 * Request body carrying a single string under the key id.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class RemoveNonEffectiveCommandDto
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        public RemoveNonEffectiveCommandDto() { }
    }
}
