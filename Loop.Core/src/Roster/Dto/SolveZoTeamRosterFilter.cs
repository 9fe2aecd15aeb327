using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Model for one team roster filter option. Id is a string, so filter identifiers are matched
    /// as text.
    /// </summary>
    public class SolveZoTeamRosterFilter
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoTeamRosterFilter class.
        /// </summary>
        public SolveZoTeamRosterFilter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoTeamRosterFilter class.
        /// </summary>
        public SolveZoTeamRosterFilter(string name = default(string), string id = default(string), string description = default(string))
        {
            // All three fields are optional and default to null.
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
