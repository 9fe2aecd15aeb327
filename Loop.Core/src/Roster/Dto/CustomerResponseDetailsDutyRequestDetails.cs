/*
 * Pairs a CerberusCustomer with a BaseODataResponseDutyRequestDetails under the JSON keys
 * "customer" and "response".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class CustomerResponseDetailsDutyRequestDetails
    {
        public CustomerResponseDetailsDutyRequestDetails()
        {
        }


        public CustomerResponseDetailsDutyRequestDetails(CerberusCustomer customer = null, BaseODataResponseDutyRequestDetails response = null)
        {
            Customer = customer;
            this.Response = response;
        }



        /// <summary>
        /// Null when the JSON omits "customer", so check it before reading its code or name.
        /// </summary>
        [JsonProperty(PropertyName = "customer")]
        public CerberusCustomer Customer { get; set; }


        [JsonProperty(PropertyName = "response")]
        public BaseODataResponseDutyRequestDetails Response { get; set; }
    }
}
