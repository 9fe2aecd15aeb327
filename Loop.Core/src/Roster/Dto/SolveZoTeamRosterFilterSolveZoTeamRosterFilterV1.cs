using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Same shape and JSON names as SolveZoTeamRosterFilter but a separate type, so moving between
    /// them needs a field-by-field copy.
    /// </summary>
    public class SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1
    {

        /// <summary>
        /// Initializes a new instance of the
        /// SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1 class.
        /// </summary>
        public SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1 class.
        /// </summary>
        public SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1(string name = default(string), string id = default(string), string description = default(string))
        {
            // Fields default to null; nothing requires an Id or Name to be present.
            Name = name;
            Id = id;
            Description = description;
        }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

    }
}
