/*
 * Pairs a CerberusCustomer with a BaseODataResponseAlsoAssignedDutyAssignments under the JSON keys
 * "customer" and "response".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class CustomerResponseDetailsAlsoAssignedDutyAssignments
    {
        public CustomerResponseDetailsAlsoAssignedDutyAssignments()
        {
        }


        public CustomerResponseDetailsAlsoAssignedDutyAssignments(CerberusCustomer customer = null, BaseODataResponseAlsoAssignedDutyAssignments response = null)
        {
            Customer = customer;
            this.Response = response;
        }



        [JsonProperty(PropertyName = "customer")]
        public CerberusCustomer Customer { get; set; }


        /// <summary>
        /// Null when the JSON has no "response" key, so check it before use.
        /// </summary>
        [JsonProperty(PropertyName = "response")]
        public BaseODataResponseAlsoAssignedDutyAssignments Response { get; set; }
    }
}
