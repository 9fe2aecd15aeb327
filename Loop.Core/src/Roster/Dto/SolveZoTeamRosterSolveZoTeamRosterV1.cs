namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class SolveZoTeamRosterSolveZoTeamRosterV1
    {
        public SolveZoTeamRosterSolveZoTeamRosterV1()
        {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SolveZoTeamRosterSolveZoTeamRosterV1"/> class.
        /// </summary>
        /// <param name="solveZoTeamRosterMembers">solveZoTeamRosterMembers</param>
        /// <param name="teamName">team Name</param>
        /// <param name="teamID">team identifier</param>
        public SolveZoTeamRosterSolveZoTeamRosterV1(SolveZoTeamRosterMembersSolveZoTeamRosterMembersV1 solveZoTeamRosterMembers = default(SolveZoTeamRosterMembersSolveZoTeamRosterMembersV1), string teamName = default(string), string teamID = default(string))
        {
            SolveZoTeamRosterMembers = solveZoTeamRosterMembers;
            TeamName = teamName;
            TeamID = teamID;
        }

        /// <summary>
        /// Holds the wrapper object, not the list itself, so the JSON nests members one level
        /// deeper under "solveZoTeamRosterMember".
        /// </summary>
        [JsonProperty(PropertyName = "solveZoTeamRosterMembers")]
        public SolveZoTeamRosterMembersSolveZoTeamRosterMembersV1 SolveZoTeamRosterMembers { get; set; }

        [JsonProperty(PropertyName = "teamName")]
        public string TeamName { get; set; }

        /// <summary>
        /// Unset values are written as null rather than omitted under Json.NET's default settings.
        /// </summary>
        [JsonProperty(PropertyName = "teamID")]
        public string TeamID { get; set; }
    }
}
