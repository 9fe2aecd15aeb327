/*
 * Holds a list of CustomerDetails under "customersDetails", the same key CustomerDetailsResponse
 * uses, so either type can read that JSON.
 */
namespace Loop.Core.Roster.Dto
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class CustomerDetailsResponseResponse
    {
        public CustomerDetailsResponseResponse()
        {
        }


        public CustomerDetailsResponseResponse(IList<CustomerDetails> customersDetails = null)
        {
            CustomersDetails = customersDetails;
        }



        /// <summary>
        /// Null when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "customersDetails")]
        public IList<CustomerDetails> CustomersDetails { get; set; }
    }
}
