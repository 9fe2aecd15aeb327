/*
 * Holds one skill entry of a person, as read from or written to JSON with Newtonsoft.Json. Each
 * attribute binds a property to a lower-camel-case JSON name, and the property keeps the text
 * exactly as given.
 */
using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoPersonSkillsODataV1
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoPersonSkillsODataV1 class.
        /// </summary>
        public SolveZoPersonSkillsODataV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoPersonSkillsODataV1 class.
        /// </summary>
        public SolveZoPersonSkillsODataV1(string type = default(string), string name = default(string), string cluster = default(string), string validFrom = default(string), string validTo = default(string))
        {
            // Arguments are stored as passed with no checks, so any omitted one stays null.
            Type = type;
            Name = name;
            Cluster = cluster;
            ValidFrom = validFrom;
            ValidTo = validTo;
        }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "cluster")]
        public string Cluster { get; set; }

        /// <summary>
        /// Validity bounds are kept as raw strings; nothing here parses or orders them, so callers
        /// must.
        /// </summary>
        [JsonProperty(PropertyName = "validFrom")]
        public string ValidFrom { get; set; }

        [JsonProperty(PropertyName = "validTo")]
        public string ValidTo { get; set; }

    }
}
