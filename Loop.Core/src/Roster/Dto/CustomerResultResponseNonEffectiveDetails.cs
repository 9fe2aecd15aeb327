using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>CustomerResultResponseNonEffectiveDetails</summary>
    public class CustomerResultResponseNonEffectiveDetails
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseNonEffectiveDetails"/> class.
        /// </summary>
        public CustomerResultResponseNonEffectiveDetails()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseNonEffectiveDetails"/> class.
        /// </summary>
        public CustomerResultResponseNonEffectiveDetails(System.Collections.Generic.IList<CustomerResponseDetailsNonEffectiveDetails> customers = default(System.Collections.Generic.IList<CustomerResponseDetailsNonEffectiveDetails>))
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
        public System.Collections.Generic.IList<CustomerResponseDetailsNonEffectiveDetails> Customers { get; set; }
    }
}
