using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper for the JSON array under "loopDutyAssignment".
    /// </summary>
    public class DutyAssignments
    {
        /// <summary>
        /// Deserializer entry point; a missing array stays null.
        /// </summary>
        public DutyAssignments()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyAssignments" /> class.
        /// </summary>
        /// <param name="loopDutyAssignment">
        ///     loopDutyAssignment (optional)
        /// </param>
        public DutyAssignments(IList<LoopDutyAssignmentsLoopDutyAssignment> loopDutyAssignment = default)
        {
            // The list is kept by reference, not copied.
            LoopDutyAssignment = loopDutyAssignment;
        }

        /// <summary>
        ///     Gets or Sets LoopDutyAssignment
        /// </summary>
        [JsonProperty(PropertyName = "loopDutyAssignment")]
        public IList<LoopDutyAssignmentsLoopDutyAssignment> LoopDutyAssignment { get; set; }
    }
}
