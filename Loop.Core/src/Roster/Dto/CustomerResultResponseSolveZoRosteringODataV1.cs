using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>CustomerResultResponseSolveZoRosteringODataV1</summary>
    public class CustomerResultResponseSolveZoRosteringODataV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseSolveZoRosteringODataV1"/> class.
        /// </summary>
        public CustomerResultResponseSolveZoRosteringODataV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseSolveZoRosteringODataV1"/> class.
        /// </summary>
        public CustomerResultResponseSolveZoRosteringODataV1(System.Collections.Generic.IList<CustomerResponseDetailsSolveZoRosteringODataV1> customers = default(System.Collections.Generic.IList<CustomerResponseDetailsSolveZoRosteringODataV1>))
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
        public System.Collections.Generic.IList<CustomerResponseDetailsSolveZoRosteringODataV1> Customers { get; set; }
    }
}
