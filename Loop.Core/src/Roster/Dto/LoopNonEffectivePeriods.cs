/*
 * Wraps the list of non-effective periods under the nonEffectives key; the list may be null when
 * not supplied.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopNonEffectivePeriods {
        public LoopNonEffectivePeriods() {
        }

        public LoopNonEffectivePeriods(IList<LoopNonEffective> nonEffectives = null) {
            this.NonEffectives = nonEffectives;
        }

        [JsonProperty(PropertyName = "nonEffectives")]
        public IList<LoopNonEffective> NonEffectives { get; set; }
    }
}
