/*
 * Describes one skill of a person (name, cluster, type and validity range) and reads it from
 * PascalCase JSON keys.
 */
using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
    public class LoopPersonSkills
    {
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "Cluster")]
        public string Cluster { get; set; }

        [JsonProperty(PropertyName = "Type")]
        public string Type { get; set; }

        /// <summary>
        /// Both dates are non-nullable, so a missing key leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "ValidFrom")]
        public DateTime ValidFrom { get; set; }

        [JsonProperty(PropertyName = "ValidTo")]
        public DateTime ValidTo { get; set; }
    }
}
