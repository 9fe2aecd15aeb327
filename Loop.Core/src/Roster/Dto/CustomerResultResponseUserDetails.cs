using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>CustomerResultResponseUserDetails</summary>
    public class CustomerResultResponseUserDetails
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseUserDetails"/> class.
        /// </summary>
        public CustomerResultResponseUserDetails()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseUserDetails"/> class.
        /// </summary>
        public CustomerResultResponseUserDetails(System.Collections.Generic.IList<CustomerResponseDetailsUserDetails> customers = default(System.Collections.Generic.IList<CustomerResponseDetailsUserDetails>))
        {
            // Stores the list reference as given, with no copy and no null check, so an omitted
            // argument leaves Customers null.
            Customers = customers;
        }

        /// <summary>
        /// The JSON key is fixed as "customers" regardless of the C# property name, so renaming the
        /// property does not change the wire format but editing this string does.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "customers")]
        public System.Collections.Generic.IList<CustomerResponseDetailsUserDetails> Customers { get; set; }
    }
}
