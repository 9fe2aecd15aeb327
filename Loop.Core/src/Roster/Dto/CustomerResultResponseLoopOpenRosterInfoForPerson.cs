using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>CustomerResultResponseLoopOpenRosterInfoForPerson</summary>
    public class CustomerResultResponseLoopOpenRosterInfoForPerson
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseLoopOpenRosterInfoForPerson"/> class.
        /// </summary>
        public CustomerResultResponseLoopOpenRosterInfoForPerson()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseLoopOpenRosterInfoForPerson"/> class.
        /// </summary>
        public CustomerResultResponseLoopOpenRosterInfoForPerson(System.Collections.Generic.IList<CustomerResponseDetailsLoopOpenRosterInfoForPerson> customers = default(System.Collections.Generic.IList<CustomerResponseDetailsLoopOpenRosterInfoForPerson>))
        {
            // Stores the list reference as given, with no copy and no null check, so a caller that
            // omits the argument leaves Customers null rather than an empty list.
            Customers = customers;
        }

        /// <summary>
        /// The JSON key is fixed as "customers" regardless of the C# property name, so renaming the
        /// property does not change the wire format but editing this string does.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "customers")]
        public System.Collections.Generic.IList<CustomerResponseDetailsLoopOpenRosterInfoForPerson> Customers { get; set; }
    }
}
