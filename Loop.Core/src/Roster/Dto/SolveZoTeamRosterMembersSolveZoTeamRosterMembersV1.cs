/*
 * Wraps a list of roster member objects in an object with one property, so Json.NET reads and
 * writes it as {"solveZoTeamRosterMember": [...]}. SolveZoTeamRosterSolveZoTeamRosterV1 holds this
 * wrapper rather than the bare list.
 */
namespace Loop.Core.Roster.Dto
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class SolveZoTeamRosterMembersSolveZoTeamRosterMembersV1
    {
        public SolveZoTeamRosterMembersSolveZoTeamRosterMembersV1()
        {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SolveZoTeamRosterMembersSolveZoTeamRosterMembersV1"/> class.
        /// </summary>
        /// <param name="solveZoTeamRosterMember">list of team rosters members</param>
        public SolveZoTeamRosterMembersSolveZoTeamRosterMembersV1(IList<SolveZoTeamRosterMemberSolveZoTeamRosterMemberv1> solveZoTeamRosterMember = default(IList<SolveZoTeamRosterMemberSolveZoTeamRosterMemberv1>))
        {
            // Stores the caller's list reference without copying it, so later changes to that list
            // show through this property. Omitting the argument leaves the property null.
            SolveZoTeamRosterMember = solveZoTeamRosterMember;
        }

        [JsonProperty(PropertyName = "solveZoTeamRosterMember")]
        public IList<SolveZoTeamRosterMemberSolveZoTeamRosterMemberv1> SolveZoTeamRosterMember { get; set; }
    }
}
