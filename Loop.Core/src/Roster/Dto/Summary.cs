/*
 * Carries ten figures, entitled, taken, planned, requested and remaining, once in minutes and once
 * in days, each under its camel-case key.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class Summary
    {
        public Summary()
        {
        }

        /// <summary>
        /// All ten values are stored exactly as passed. Nothing here converts between the minute
        /// and day fields or parses any of them.
        /// </summary>
        public Summary(string entitledMins = default, string takenMins = default, string plannedMins = default, string requestedMins = default, string remainingMins = default, string entitledDays = default, string takenDays = default, string plannedDays = default, string requestedDays = default, string remainingDays = default)
        {
            EntitledMins = entitledMins;
            TakenMins = takenMins;
            PlannedMins = plannedMins;
            RequestedMins = requestedMins;
            RemainingMins = remainingMins;
            EntitledDays = entitledDays;
            TakenDays = takenDays;
            PlannedDays = plannedDays;
            RequestedDays = requestedDays;
            RemainingDays = remainingDays;
        }

        /// <summary>
        /// Because this is a string, Newtonsoft reads a numeric JSON value such as 450 as "450" and
        /// writes it back as a quoted string.
        /// </summary>
        [JsonProperty(PropertyName = "entitledMins")]
        public string EntitledMins { get; set; }

        [JsonProperty(PropertyName = "takenMins")]
        public string TakenMins { get; set; }

        [JsonProperty(PropertyName = "plannedMins")]
        public string PlannedMins { get; set; }

        [JsonProperty(PropertyName = "requestedMins")]
        public string RequestedMins { get; set; }

        [JsonProperty(PropertyName = "remainingMins")]
        public string RemainingMins { get; set; }

        /// <summary>
        /// The day fields are independent of the minute fields, so setting only EntitledMins leaves
        /// EntitledDays null.
        /// </summary>
        [JsonProperty(PropertyName = "entitledDays")]
        public string EntitledDays { get; set; }

        [JsonProperty(PropertyName = "takenDays")]
        public string TakenDays { get; set; }

        [JsonProperty(PropertyName = "plannedDays")]
        public string PlannedDays { get; set; }

        [JsonProperty(PropertyName = "requestedDays")]
        public string RequestedDays { get; set; }

        [JsonProperty(PropertyName = "remainingDays")]
        public string RemainingDays { get; set; }
    }
}
