namespace Loop.Core.Roster.Dto
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Same shape and JSON names as SolveZoPayFlag, so payloads for either type deserialize into
    /// both.
    /// </summary>
    public class SolveZoPayFlagSolveZoPayFlagV1
    {
        /// <summary>
        /// Initializes a new instance of the SolveZoPayFlagSolveZoPayFlagV1 class.
        /// </summary>
        public SolveZoPayFlagSolveZoPayFlagV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoPayFlagSolveZoPayFlagV1 class.
        /// </summary>
        public SolveZoPayFlagSolveZoPayFlagV1(string name = default(string), string description = default(string), string icon = default(string))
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
