using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>Duties</summary>
    public class Duties
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Duties"/> class.
        /// </summary>
        public Duties()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Duties"/> class.
        /// </summary>
        public Duties(System.Collections.Generic.IList<SolveZoTeamRosterAssignment> solveZoTeamRosterAssignment = default(System.Collections.Generic.IList<SolveZoTeamRosterAssignment>))
        {
            // Stores the list reference as given, with no copy; an omitted argument leaves the
            // property null rather than an empty list.
            SolveZoTeamRosterAssignment = solveZoTeamRosterAssignment;
        }

        /// <summary>
        /// The key matches the V1 shape's key, but the item types differ, so only the declared type
        /// decides which assignment shape gets read.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "solveZoTeamRosterAssignment")]
        public System.Collections.Generic.IList<SolveZoTeamRosterAssignment> SolveZoTeamRosterAssignment { get; set; }
    }
}
