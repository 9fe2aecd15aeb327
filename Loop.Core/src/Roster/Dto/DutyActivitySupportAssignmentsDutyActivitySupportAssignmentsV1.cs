/*
 * Wraps a list of V1 support assignment records so Newtonsoft.Json reads and writes them under the
 * single key "dutyActivitySupportAssignment".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class DutyActivitySupportAssignmentsDutyActivitySupportAssignmentsV1
    {
        /// <summary>
        /// Leaves the list null; Newtonsoft.Json can create the object through this constructor and
        /// then fill the property from JSON.
        /// </summary>
        public DutyActivitySupportAssignmentsDutyActivitySupportAssignmentsV1()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="DutyActivitySupportAssignmentsDutyActivitySupportAssignmentsV1" /> class.
        /// </summary>
        /// <param name="dutyActivitySupportAssignment">
        ///     dutyActivitySupportAssignment (optional)
        /// </param>
        public DutyActivitySupportAssignmentsDutyActivitySupportAssignmentsV1(
            IList<DutyActivitySupportAssignmentDutyActivitySupportAssignmentV1> dutyActivitySupportAssignment =
                default)
        {
            // Stores the list reference as given, not a copy, so later changes through the
            // caller's list show up here; a null argument stays null.
            DutyActivitySupportAssignment = dutyActivitySupportAssignment;
        }

        /// <summary>
        ///     Gets or Sets DutyActivitySupportAssignment
        /// </summary>
        [JsonProperty(PropertyName = "dutyActivitySupportAssignment")]
        public IList<DutyActivitySupportAssignmentDutyActivitySupportAssignmentV1> DutyActivitySupportAssignment { get; set; }
    }
}
