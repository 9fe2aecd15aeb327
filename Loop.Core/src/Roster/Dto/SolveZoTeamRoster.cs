using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Model for a team roster: the team identity plus its members wrapper. TeamID is a string, so
    /// identifiers are compared as text.
    /// </summary>
    public class SolveZoTeamRoster
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoTeamRoster class.
        /// </summary>
        public SolveZoTeamRoster()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoTeamRoster class.
        /// </summary>
        public SolveZoTeamRoster(SolveZoTeamRosterMembers solveZoTeamRosterMembers = default(SolveZoTeamRosterMembers), string teamName = default(string), string teamID = default(string))
        {
            SolveZoTeamRosterMembers = solveZoTeamRosterMembers;
            TeamName = teamName;
            TeamID = teamID;
        }

        /// <summary>
        /// The members sit one level down, inside the SolveZoTeamRosterMember list of this wrapper;
        /// either level may be null.
        /// </summary>
        [JsonProperty(PropertyName = "solveZoTeamRosterMembers")]
        public SolveZoTeamRosterMembers SolveZoTeamRosterMembers { get; set; }

        [JsonProperty(PropertyName = "teamName")]
        public string TeamName { get; set; }

        [JsonProperty(PropertyName = "teamID")]
        public string TeamID { get; set; }

    }
}
