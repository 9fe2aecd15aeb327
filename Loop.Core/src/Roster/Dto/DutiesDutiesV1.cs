using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>DutiesDutiesV1</summary>
    public class DutiesDutiesV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DutiesDutiesV1"/> class.
        /// </summary>
        public DutiesDutiesV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DutiesDutiesV1"/> class.
        /// </summary>
        public DutiesDutiesV1(System.Collections.Generic.IList<SolveZoTeamRosterAssignmentSolveZoTeamRosterAssignmentV1> solveZoTeamRosterAssignment = default(System.Collections.Generic.IList<SolveZoTeamRosterAssignmentSolveZoTeamRosterAssignmentV1>))
        {
            // Stores the list reference as given, with no copy; an omitted argument leaves the
            // property null rather than an empty list.
            SolveZoTeamRosterAssignment = solveZoTeamRosterAssignment;
        }

        /// <summary>
        /// The V1 shape uses the same JSON key as Duties but holds the V1 assignment type.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "solveZoTeamRosterAssignment")]
        public System.Collections.Generic.IList<SolveZoTeamRosterAssignmentSolveZoTeamRosterAssignmentV1> SolveZoTeamRosterAssignment { get; set; }
    }
}
