using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>CustomerResultResponseLoopOnCallDutyAssignmentCallouts</summary>
    public class CustomerResultResponseLoopOnCallDutyAssignmentCallouts
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseLoopOnCallDutyAssignmentCallouts"/> class.
        /// </summary>
        public CustomerResultResponseLoopOnCallDutyAssignmentCallouts()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerResultResponseLoopOnCallDutyAssignmentCallouts"/> class.
        /// </summary>
        public CustomerResultResponseLoopOnCallDutyAssignmentCallouts(System.Collections.Generic.IList<CustomerResponseDetailsLoopOnCallDutyAssignmentCallouts> customers = default(System.Collections.Generic.IList<CustomerResponseDetailsLoopOnCallDutyAssignmentCallouts>))
        {
            // Stores the list reference as given, with no copy and no null check, so a caller that
            // omits the argument leaves Customers null rather than an empty list of callouts.
            Customers = customers;
        }

        /// <summary>
        /// The JSON key is fixed as "customers" regardless of the C# property name, so renaming the
        /// property does not change the wire format but editing this string does.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "customers")]
        public System.Collections.Generic.IList<CustomerResponseDetailsLoopOnCallDutyAssignmentCallouts> Customers { get; set; }
    }
}
