/*
 * Holds a list of CustomerDetails read from the plural JSON key "customersDetails".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class CustomerDetailsResponse
    {
        [JsonProperty("customersDetails")]
        public IList<CustomerDetails> CustomerDetails { get; set; }
    }
}
