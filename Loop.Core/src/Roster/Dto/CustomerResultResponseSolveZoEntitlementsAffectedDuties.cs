using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>CustomerResultResponseSolveZoEntitlementsAffectedDuties</summary>
    public class CustomerResultResponseSolveZoEntitlementsAffectedDuties
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseSolveZoEntitlementsAffectedDuties"/> class.
        /// </summary>
        public CustomerResultResponseSolveZoEntitlementsAffectedDuties()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseSolveZoEntitlementsAffectedDuties"/> class.
        /// </summary>
        public CustomerResultResponseSolveZoEntitlementsAffectedDuties(System.Collections.Generic.IList<CustomerResponseDetailsSolveZoEntitlementsAffectedDuties> customers = default(System.Collections.Generic.IList<CustomerResponseDetailsSolveZoEntitlementsAffectedDuties>))
        {
            // Stores the list reference as given, with no copy and no null check, so a caller that
            // omits the argument leaves Customers null rather than an empty list of affected
            // duties.
            Customers = customers;
        }

        /// <summary>
        /// The JSON key is fixed as "customers" regardless of the C# property name, so renaming the
        /// property does not change the wire format but editing this string does.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "customers")]
        public System.Collections.Generic.IList<CustomerResponseDetailsSolveZoEntitlementsAffectedDuties> Customers { get; set; }
    }
}
