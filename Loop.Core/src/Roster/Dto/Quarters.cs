/*
 * Holds four quarterly values, a total, two thresholds and four per-quarter outside-threshold
 * flags, all as JSON-mapped strings. Nothing here computes Total from the quarters or checks any
 * value against the thresholds.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class Quarters
    {
        public Quarters() { }
        /// <summary>
        /// Every argument is optional and named after its property, so named arguments keep calls
        /// readable. For example, new Quarters(q1: a, total: t) sets two properties and leaves the
        /// other nine null.
        /// </summary>
        public Quarters(
            string q1 = null,
            string q2 = null,
            string q3 = null,
            string q4 = null,
            string total = null,
            string upperThreshold = null,
            string lowerThreshold = null,
            string isEntitlementOutsideThresholdQ1 = null,
            string isEntitlementOutsideThresholdQ2 = null,
            string isEntitlementOutsideThresholdQ3 = null,
            string isEntitlementOutsideThresholdQ4 = null)
        {
            this.Q1 = q1;
            this.Q2 = q2;
            this.Q3 = q3;
            this.Q4 = q4;
            this.Total = total;
            this.UpperThreshold = upperThreshold;
            this.LowerThreshold = lowerThreshold;
            this.IsEntitlementOutsideThresholdQ1 = isEntitlementOutsideThresholdQ1;
            this.IsEntitlementOutsideThresholdQ2 = isEntitlementOutsideThresholdQ2;
            this.IsEntitlementOutsideThresholdQ3 = isEntitlementOutsideThresholdQ3;
            this.IsEntitlementOutsideThresholdQ4 = isEntitlementOutsideThresholdQ4;
        }
        /// <summary>
        /// The quarter values and the total are text, not numbers, so any arithmetic or comparison
        /// needs parsing by the consumer.
        /// </summary>
        [JsonProperty(PropertyName = "q1")]
        public string Q1 { get; set; }
        [JsonProperty(PropertyName = "q2")]
        public string Q2 { get; set; }
        [JsonProperty(PropertyName = "q3")]
        public string Q3 { get; set; }
        [JsonProperty(PropertyName = "q4")]
        public string Q4 { get; set; }
        [JsonProperty(PropertyName = "total")]
        public string Total { get; set; }
        [JsonProperty(PropertyName = "upperThreshold")]
        public string UpperThreshold { get; set; }
        [JsonProperty(PropertyName = "lowerThreshold")]
        public string LowerThreshold { get; set; }
        /// <summary>
        /// The flags are strings rather than bool, so callers compare the text they receive; null
        /// means the key was missing or null in the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "isEntitlementOutsideThresholdQ1")]
        public string IsEntitlementOutsideThresholdQ1 { get; set; }
        [JsonProperty(PropertyName = "isEntitlementOutsideThresholdQ2")]
        public string IsEntitlementOutsideThresholdQ2 { get; set; }
        [JsonProperty(PropertyName = "isEntitlementOutsideThresholdQ3")]
        public string IsEntitlementOutsideThresholdQ3 { get; set; }
        [JsonProperty(PropertyName = "isEntitlementOutsideThresholdQ4")]
        public string IsEntitlementOutsideThresholdQ4 { get; set; }
    }
}
