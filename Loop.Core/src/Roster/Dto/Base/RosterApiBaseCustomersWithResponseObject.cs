/*
 * Pairs one customer from the roster API's customers array with its response wrapping a typed
 * result.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.Base
{
    public class RosterApiBaseCustomersWithResponseObject<T>
    {
        [JsonProperty("customer")]
        public CerberusCustomer Customer { get; set; }

        [JsonProperty("response")]
        public RosterApiBaseResultResponse<T> Response { get; set; }
    }
}
