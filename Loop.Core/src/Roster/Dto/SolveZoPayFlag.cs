namespace Loop.Core.Roster.Dto
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Pay flag shown with a name, description and icon string; all three may be null.
    /// </summary>
    public class SolveZoPayFlag
    {
        /// <summary>
        /// Initializes a new instance of the SolveZoPayFlag class.
        /// </summary>
        public SolveZoPayFlag()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoPayFlag class.
        /// </summary>
        public SolveZoPayFlag(string name = default(string), string description = default(string), string icon = default(string))
        {
            Name = name;
            Description = description;
            Icon = icon;
        }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "icon")]
        public string Icon { get; set; }

    }
}
