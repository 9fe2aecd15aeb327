using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Model for one team roster assignment. IsDetatched is a string, not a bool, so callers decide
    /// how to read its text; the JSON name keeps that spelling.
    /// </summary>
    public class SolveZoTeamRosterAssignment
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoTeamRosterAssignment class.
        /// </summary>
        public SolveZoTeamRosterAssignment()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoTeamRosterAssignment class.
        /// </summary>
        public SolveZoTeamRosterAssignment(Duty duty = default(Duty), AlsoAssigned alsoAssigned = default(AlsoAssigned), string isDetatched = default(string))
        {
            Duty = duty;
            AlsoAssigned = alsoAssigned;
            IsDetatched = isDetatched;
        }

        [JsonProperty(PropertyName = "duty")]
        public Duty Duty { get; set; }

        [JsonProperty(PropertyName = "alsoAssigned")]
        public AlsoAssigned AlsoAssigned { get; set; }

        /// <summary>
        /// The attribute name must keep the spelling "isDetatched" to match the reply; correcting
        /// it would leave the value null.
        /// </summary>
        [JsonProperty(PropertyName = "isDetatched")]
        public string IsDetatched { get; set; }

    }
}
