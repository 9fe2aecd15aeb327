/*
 * Carries one non-effective reason as JSON: its name, a reference to it, and the dates it is valid
 * from and to.
 */
using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopNonEffectiveReason {
        public LoopNonEffectiveReason() {
        }

        public LoopNonEffectiveReason(string name = null, EntityReference nonEffectiveReason = null, DateTime? validFrom = null, DateTime?validTo = null) {
            Name = name;
            NonEffectiveReason = nonEffectiveReason;
            ValidFrom = validFrom;
            ValidTo = validTo;
        }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "nonEffectiveReason")]
        public EntityReference NonEffectiveReason { get; set; }

        /// <summary>
        /// Both dates are nullable, so a missing bound stays null, and no check here orders
        /// ValidFrom before ValidTo.
        /// </summary>
        [JsonProperty(PropertyName = "validFrom")]
        public DateTime?ValidFrom { get; set; }

        [JsonProperty(PropertyName = "validTo")]
        public DateTime?ValidTo { get; set; }
    }
}
