/*
 * Innermost reply layer carrying the typed result; Json.NET skips Metadata both when reading and
 * writing.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.Base
{
    public class RosterApiBaseResultResponse<T>
    {
        [JsonIgnore]
        public object Metadata { get; set; }

        [JsonProperty("result")]
        public T Result { get; set; }
    }
}
