/*
 * Holds one rest period with typed fields bound to JSON names through Newtonsoft.Json: nullable
 * DateTime bounds and a nullable minute count, plus a free-text duration.
 */
using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1
        /// class.
        /// </summary>
        public SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1
        /// class.
        /// </summary>
        public SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1(System.DateTime? startTime = default(System.DateTime?), System.DateTime? endTime = default(System.DateTime?), string duration = default(string), int? durationInMinutes = default(int?))
        {
            StartTime = startTime;
            EndTime = endTime;
            Duration = duration;
            DurationInMinutes = durationInMinutes;
        }

        /// <summary>
        /// Nullable, so a reply lacking the time leaves null rather than DateTime.MinValue;
        /// Json.NET converts the JSON date text when reading.
        /// </summary>
        [JsonProperty(PropertyName = "startTime")]
        public System.DateTime? StartTime { get; set; }

        [JsonProperty(PropertyName = "endTime")]
        public System.DateTime? EndTime { get; set; }

        [JsonProperty(PropertyName = "duration")]
        public string Duration { get; set; }

        /// <summary>
        /// Nothing ties this to Duration or to EndTime minus StartTime; for 08:00 to 09:30 this
        /// code does not compute 90 itself.
        /// </summary>
        [JsonProperty(PropertyName = "durationInMinutes")]
        public int? DurationInMinutes { get; set; }

    }
}
