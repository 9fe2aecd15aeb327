/*
 * Carries one open roster as JSON: a reference to the roster plus its start, end and days
 * remaining.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopOpenRosters {
        public LoopOpenRosters() {
        }

        public LoopOpenRosters(EntityReference roster = null, string start = null, string end = null, string daysRemaining = null) {
            this.Roster = roster;
            this.Start = start;
            this.End = end;
            this.DaysRemaining = daysRemaining;
        }

        [JsonProperty(PropertyName = "roster")]
        public EntityReference Roster { get; set; }

        /// <summary>
        /// Start, End and DaysRemaining are all kept as strings exactly as the JSON gives them;
        /// nothing here parses them into dates or numbers.
        /// </summary>
        [JsonProperty(PropertyName = "start")]
        public string Start { get; set; }

        [JsonProperty(PropertyName = "end")]
        public string End { get; set; }

        [JsonProperty(PropertyName = "daysRemaining")]
        public string DaysRemaining { get; set; }
    }
}
