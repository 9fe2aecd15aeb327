/*
 * Middle layer of the roster reply, holding one response per customer under the customers key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.Base
{
    public class RosterApiBaseResponseObject<T>
    {
        [JsonProperty("customers")]
        public IList<RosterApiBaseCustomersWithResponseObject<T>> Customers { get; set; }
    }
}
