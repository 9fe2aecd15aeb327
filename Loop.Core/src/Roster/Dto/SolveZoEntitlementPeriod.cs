using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// One leave entitlement period, combining the entitlement, its type, relevant reasons,
    /// summaries, quarters, details and episodes with its own ID and date range.
    /// </summary>
    public class SolveZoEntitlementPeriod
    {
        public SolveZoEntitlementPeriod()
        {
        }

        /// <summary>
        /// Every section defaults to null, so a period can arrive with only some sections filled.
        /// </summary>
        public SolveZoEntitlementPeriod(Entitlement entitlement = null, EntitlementType entitlementType = null, RelevantReasons relevantReasons = null, Basics basics = null, Summary summary = null, Quarters quarters = null, Details details = null, string entitlementID = null, string start = null, string end = null, Episodes episodes = null)
        {
            Entitlement = entitlement;
            EntitlementType = entitlementType;
            RelevantReasons = relevantReasons;
            Basics = basics;
            Summary = summary;
            Quarters = quarters;
            Details = details;
            // EntitlementID is a string key and is not checked against Entitlement.
            EntitlementID = entitlementID;
            // Start and End are the service's raw strings, not DateTime values, so they need
            // parsing before date comparison or sorting.
            Start = start;
            End = end;
            Episodes = episodes;
        }

        /// <summary>
        /// Gets or sets entitlement
        /// </summary>
        [JsonProperty(PropertyName = "entitlement")]
        public Entitlement Entitlement { get; set; }

        /// <summary>
        /// Gets or sets entitlementType
        /// </summary>
        [JsonProperty(PropertyName = "entitlementType")]
        public EntitlementType EntitlementType { get; set; }

        /// <summary>
        /// Gets or sets relevantReasons
        /// </summary>
        [JsonProperty(PropertyName = "relevantReasons")]
        public RelevantReasons RelevantReasons { get; set; }

        /// <summary>
        /// Gets or sets basics
        /// </summary>
        [JsonProperty(PropertyName = "basics")]
        public Basics Basics { get; set; }

        /// <summary>
        /// Gets or sets summary
        /// </summary>
        [JsonProperty(PropertyName = "summary")]
        public Summary Summary { get; set; }

        /// <summary>
        /// Gets or sets quarters
        /// </summary>
        [JsonProperty(PropertyName = "quarters")]
        public Quarters Quarters { get; set; }

        /// <summary>
        /// Gets or sets details
        /// </summary>
        [JsonProperty(PropertyName = "details")]
        public Details Details { get; set; }

        /// <summary>
        /// Gets or sets entitlementID
        /// </summary>
        [JsonProperty(PropertyName = "entitlementID")]
        public string EntitlementID { get; set; }

        /// <summary>
        /// Gets or sets start
        /// </summary>
        [JsonProperty(PropertyName = "start")]
        public string Start { get; set; }

        /// <summary>
        /// Gets or sets end
        /// </summary>
        [JsonProperty(PropertyName = "end")]
        public string End { get; set; }

        /// <summary>
        /// Gets or sets episodes
        /// </summary>
        [JsonProperty(PropertyName = "episodes")]
        public Episodes Episodes { get; set; }
    }
}
