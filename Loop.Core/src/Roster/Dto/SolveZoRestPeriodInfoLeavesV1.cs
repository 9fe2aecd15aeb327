/*
 * Holds one rest period for leaves with every field as a string, including the minute count, each
 * bound to its JSON name through Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoRestPeriodInfoLeavesV1
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoRestPeriodInfoLeavesV1 class.
        /// </summary>
        public SolveZoRestPeriodInfoLeavesV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoRestPeriodInfoLeavesV1 class.
        /// </summary>
        public SolveZoRestPeriodInfoLeavesV1(string startTime = default(string), string endTime = default(string), string duration = default(string), string durationInMinutes = default(string))
        {
            // Arguments are stored unconverted; omitted ones are null.
            StartTime = startTime;
            EndTime = endTime;
            Duration = duration;
            DurationInMinutes = durationInMinutes;
        }

        [JsonProperty(PropertyName = "startTime")]
        public string StartTime { get; set; }

        [JsonProperty(PropertyName = "endTime")]
        public string EndTime { get; set; }

        [JsonProperty(PropertyName = "duration")]
        public string Duration { get; set; }

        /// <summary>
        /// Unlike SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1, where this is an int?, here it
        /// stays text, so a value such as "90" must be parsed before arithmetic.
        /// </summary>
        [JsonProperty(PropertyName = "durationInMinutes")]
        public string DurationInMinutes { get; set; }

    }
}
