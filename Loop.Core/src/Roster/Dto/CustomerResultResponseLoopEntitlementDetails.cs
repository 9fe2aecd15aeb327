using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>CustomerResultResponseLoopEntitlementDetails</summary>
    public class CustomerResultResponseLoopEntitlementDetails
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseLoopEntitlementDetails"/> class.
        /// </summary>
        public CustomerResultResponseLoopEntitlementDetails()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseLoopEntitlementDetails"/> class.
        /// </summary>
        public CustomerResultResponseLoopEntitlementDetails(System.Collections.Generic.IList<CustomerResponseDetailsLoopEntitlementDetails> customers = default(System.Collections.Generic.IList<CustomerResponseDetailsLoopEntitlementDetails>))
        {
            // Stores the list reference as given, with no copy and no null check, so a caller that
            // omits the argument leaves Customers null rather than empty.
            Customers = customers;
        }

        /// <summary>
        /// The JSON key is fixed as "customers" regardless of the C# property name, so renaming the
        /// property does not change the wire format but editing this string does.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "customers")]
        public System.Collections.Generic.IList<CustomerResponseDetailsLoopEntitlementDetails> Customers { get; set; }
    }
}
