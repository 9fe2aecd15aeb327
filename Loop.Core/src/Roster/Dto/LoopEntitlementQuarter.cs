/*
 * Carries one quarter's entitlement use as JSON: the quarter's label as a string, the amount used
 * and whether it falls outside thresholds. Both values are nullable, so a missing key stays null
 * rather than becoming 0 or false.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopEntitlementQuarter {
        public LoopEntitlementQuarter() {
        }

        public LoopEntitlementQuarter(string quarter = null, double?entitlementUsed = null, bool?isOutsideThresholds = null) {
            Quarter = quarter;
            EntitlementUsed = entitlementUsed;
            IsOutsideThresholds = isOutsideThresholds;
        }

        [JsonProperty(PropertyName = "quarter")]
        public string Quarter { get; set; }

        [JsonProperty(PropertyName = "entitlementUsed")]
        public double?EntitlementUsed { get; set; }

        [JsonProperty(PropertyName = "isOutsideThresholds")]
        public bool?IsOutsideThresholds { get; set; }
    }
}
