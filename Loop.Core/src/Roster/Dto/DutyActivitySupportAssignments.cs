using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper matching a JSON object whose "dutyActivitySupportAssignment" key holds an array of
    /// support assignments.
    /// </summary>
    public class DutyActivitySupportAssignments
    {
        /// <summary>
        /// Used by the deserializer; the list stays null, not empty, when the key is absent.
        /// </summary>
        public DutyActivitySupportAssignments()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyActivitySupportAssignments" /> class.
        /// </summary>
        /// <param name="dutyActivitySupportAssignment">
        ///     dutyActivitySupportAssignment (optional)
        /// </param>
        public DutyActivitySupportAssignments(IList<DutyActivitySupportAssignment> dutyActivitySupportAssignment = default)
        {
            // The caller's list is stored by reference, so later changes to it show through this
            // property.
            DutyActivitySupportAssignment = dutyActivitySupportAssignment;
        }

        /// <summary>
        ///     Gets or Sets DutyActivitySupportAssignment
        /// </summary>
        [JsonProperty(PropertyName = "dutyActivitySupportAssignment")]
        public IList<DutyActivitySupportAssignment> DutyActivitySupportAssignment { get; set; }
    }
}
