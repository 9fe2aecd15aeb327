/*
 * Pairs a CerberusCustomer with a BaseODataResponseActivityDetails under the JSON keys "customer"
 * and "response".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class CustomerResponseDetailsActivityDetails
    {
        public CustomerResponseDetailsActivityDetails()
        {
        }


        /// <summary>
        /// Either argument can be left out, and it then stays null.
        /// </summary>
        public CustomerResponseDetailsActivityDetails(CerberusCustomer customer = null, BaseODataResponseActivityDetails response = null)
        {
            Customer = customer;
            this.Response = response;
        }



        [JsonProperty(PropertyName = "customer")]
        public CerberusCustomer Customer { get; set; }


        [JsonProperty(PropertyName = "response")]
        public BaseODataResponseActivityDetails Response { get; set; }
    }
}
