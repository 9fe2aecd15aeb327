using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper for the members list under "solveZoTeamRosterMember", a singular name on a list. A
    /// missing property leaves the list null, not empty.
    /// </summary>
    public class SolveZoTeamRosterMembers
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoTeamRosterMembers class.
        /// </summary>
        public SolveZoTeamRosterMembers()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoTeamRosterMembers class.
        /// </summary>
        public SolveZoTeamRosterMembers(System.Collections.Generic.IList<SolveZoTeamRosterMember> solveZoTeamRosterMember = default(System.Collections.Generic.IList<SolveZoTeamRosterMember>))
        {
            // The list is stored by reference, so later changes to the caller's list show up here.
            SolveZoTeamRosterMember = solveZoTeamRosterMember;
        }

        [JsonProperty(PropertyName = "solveZoTeamRosterMember")]
        public System.Collections.Generic.IList<SolveZoTeamRosterMember> SolveZoTeamRosterMember { get; set; }

    }
}
