using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper containing the customers returned by the Health Roster API
    /// </summary>
    public class GetCustomersResponse
    {
        /// <summary>
        /// List of customers returned by the Roster API
        /// </summary>
        [JsonProperty("cerberusCustomers")] public IList<CerberusCustomer> CerberusCustomers { get; set; }
    }
}
