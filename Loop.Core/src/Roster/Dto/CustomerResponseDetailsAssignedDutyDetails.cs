/*
 * Pairs a CerberusCustomer with a BaseODataResponseAssignedDutyDetails under the keys "customer"
 * and "response".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class CustomerResponseDetailsAssignedDutyDetails
    {
        public CustomerResponseDetailsAssignedDutyDetails()
        {
        }


        /// <summary>
        /// Stores both references as given, so either one may be null.
        /// </summary>
        public CustomerResponseDetailsAssignedDutyDetails(CerberusCustomer customer = null, BaseODataResponseAssignedDutyDetails response = null)
        {
            Customer = customer;
            this.Response = response;
        }



        [JsonProperty(PropertyName = "customer")]
        public CerberusCustomer Customer { get; set; }


        [JsonProperty(PropertyName = "response")]
        public BaseODataResponseAssignedDutyDetails Response { get; set; }
    }
}
