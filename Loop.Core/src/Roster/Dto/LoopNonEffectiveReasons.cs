/*
 * Wraps the list of non-effective reasons under the reasons key; the list may be null when not
 * supplied.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopNonEffectiveReasons {
        public LoopNonEffectiveReasons() {
        }

        public LoopNonEffectiveReasons(IList<LoopNonEffectiveReason>reasons = null) {
            Reasons = reasons;
        }

        [JsonProperty(PropertyName = "reasons")]
        public IList<LoopNonEffectiveReason> Reasons { get; set; }
    }
}
