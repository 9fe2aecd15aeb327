using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>CustomerResultResponseSolveZoRequestDutyOpenRosters</summary>
    public class CustomerResultResponseSolveZoRequestDutyOpenRosters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseSolveZoRequestDutyOpenRosters"/> class.
        /// </summary>
        public CustomerResultResponseSolveZoRequestDutyOpenRosters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseSolveZoRequestDutyOpenRosters"/> class.
        /// </summary>
        public CustomerResultResponseSolveZoRequestDutyOpenRosters(System.Collections.Generic.IList<CustomerResponseDetailsSolveZoRequestDutyOpenRosters> customers = default(System.Collections.Generic.IList<CustomerResponseDetailsSolveZoRequestDutyOpenRosters>))
        {
            // Stores the list reference as given, with no copy and no null check, so a caller that
            // omits the argument leaves Customers null rather than an empty list of open rosters.
            Customers = customers;
        }

        /// <summary>
        /// The JSON key is fixed as "customers" regardless of the C# property name, so renaming the
        /// property does not change the wire format but editing this string does.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "customers")]
        public System.Collections.Generic.IList<CustomerResponseDetailsSolveZoRequestDutyOpenRosters> Customers { get; set; }
    }
}
