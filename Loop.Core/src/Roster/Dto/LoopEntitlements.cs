/*
 * Wraps the list of entitlement periods under the periods key; the list may be null when absent or
 * not passed in.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopEntitlements {
        public LoopEntitlements() {
        }

        public LoopEntitlements(IList<LoopEntitlement> periods = null) {
            this.Periods = periods;
        }

        [JsonProperty(PropertyName = "periods")]
        public IList<LoopEntitlement> Periods { get; set; }
    }
}
