using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>CustomerResultResponseSolveZoNewsfeedDutiesODataV1</summary>
    public class CustomerResultResponseSolveZoNewsfeedDutiesODataV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseSolveZoNewsfeedDutiesODataV1"/> class.
        /// </summary>
        public CustomerResultResponseSolveZoNewsfeedDutiesODataV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseSolveZoNewsfeedDutiesODataV1"/> class.
        /// </summary>
        public CustomerResultResponseSolveZoNewsfeedDutiesODataV1(System.Collections.Generic.IList<CustomerResponseDetailsSolveZoNewsfeedDutiesODataV1> customers = default(System.Collections.Generic.IList<CustomerResponseDetailsSolveZoNewsfeedDutiesODataV1>))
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
        public System.Collections.Generic.IList<CustomerResponseDetailsSolveZoNewsfeedDutiesODataV1> Customers { get; set; }
    }
}
