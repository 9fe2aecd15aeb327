/*
 * Reply that lists CerberusCustomer entries under "cerberusCustomers". A missing key leaves the
 * list null, while an empty array gives an empty list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class SyncCustomersResponseResponse
    {
        public SyncCustomersResponseResponse()
        {
        }

        public SyncCustomersResponseResponse(IList<CerberusCustomer> cerberusCustomers = default)
        {
            CerberusCustomers = cerberusCustomers;
        }

        [JsonProperty(PropertyName = "cerberusCustomers")]
        public IList<CerberusCustomer> CerberusCustomers { get; set; }
    }
}
