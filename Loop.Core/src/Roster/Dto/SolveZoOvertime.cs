/*
 * Holds one overtime item bound to JSON through Newtonsoft.Json. Every member is a string, so the
 * rate, duration and start and end times arrive as raw text, and any numeric or date use needs
 * parsing by the caller.
 */
namespace Loop.Core.Roster.Dto
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    public class SolveZoOvertime
    {
        /// <summary>
        /// Initializes a new instance of the SolveZoOvertime class.
        /// </summary>
        public SolveZoOvertime()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoOvertime class.
        /// </summary>
        public SolveZoOvertime(string rateId = default(string), string reasonId = default(string), string rate = default(string), string duration = default(string), string durationString = default(string), string description = default(string), string start = default(string), string end = default(string))
        {
            // The constructor only copies its eight arguments; any argument left out stays null.
            RateId = rateId;
            ReasonId = reasonId;
            Rate = rate;
            // Duration and DurationString are set independently and nothing here keeps them
            // consistent, so code that changes one should change the other.
            Duration = duration;
            DurationString = durationString;
            Description = description;
            Start = start;
            End = end;
        }

        [JsonProperty(PropertyName = "rateId")]
        public string RateId { get; set; }

        [JsonProperty(PropertyName = "reasonId")]
        public string ReasonId { get; set; }

        [JsonProperty(PropertyName = "rate")]
        public string Rate { get; set; }

        [JsonProperty(PropertyName = "duration")]
        public string Duration { get; set; }

        [JsonProperty(PropertyName = "durationString")]
        public string DurationString { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Start and End are strings here, unlike the DateTime? Start and End on the non-effective
        /// entry, so comparing the two needs parsing first.
        /// </summary>
        [JsonProperty(PropertyName = "start")]
        public string Start { get; set; }

        [JsonProperty(PropertyName = "end")]
        public string End { get; set; }

    }
}
