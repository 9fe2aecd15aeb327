using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>CustomerResultResponseSolveZoCurrentUserDetailsODataV1</summary>
    public class CustomerResultResponseSolveZoCurrentUserDetailsODataV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseSolveZoCurrentUserDetailsODataV1"/> class.
        /// </summary>
        public CustomerResultResponseSolveZoCurrentUserDetailsODataV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseSolveZoCurrentUserDetailsODataV1"/> class.
        /// </summary>
        public CustomerResultResponseSolveZoCurrentUserDetailsODataV1(System.Collections.Generic.IList<CustomerResponseDetailsSolveZoCurrentUserDetailsODataV1> customers = default(System.Collections.Generic.IList<CustomerResponseDetailsSolveZoCurrentUserDetailsODataV1>))
        {
            // Stores the list reference as given, with no copy and no null check, so a caller that
            // omits the argument leaves Customers null rather than an empty list of user details.
            Customers = customers;
        }

        /// <summary>
        /// The JSON key is fixed as "customers" regardless of the C# property name, so renaming the
        /// property does not change the wire format but editing this string does.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "customers")]
        public System.Collections.Generic.IList<CustomerResponseDetailsSolveZoCurrentUserDetailsODataV1> Customers { get; set; }
    }
}
