using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Model for a rest period with parsed times. StartTime and EndTime are nullable, so an absent
    /// or JSON null time stays null instead of becoming DateTime.MinValue.
    /// </summary>
    public class SolveZoRestPeriodInfo
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoRestPeriodInfo class.
        /// </summary>
        public SolveZoRestPeriodInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoRestPeriodInfo class.
        /// </summary>
        public SolveZoRestPeriodInfo(System.DateTime? startTime = default(System.DateTime?), System.DateTime? endTime = default(System.DateTime?), string duration = default(string))
        {
            StartTime = startTime;
            EndTime = endTime;
            // Duration is text and is not derived from StartTime and EndTime, so the two can
            // disagree.
            Duration = duration;
        }

        [JsonProperty(PropertyName = "startTime")]
        public System.DateTime? StartTime { get; set; }

        [JsonProperty(PropertyName = "endTime")]
        public System.DateTime? EndTime { get; set; }

        [JsonProperty(PropertyName = "duration")]
        public string Duration { get; set; }

    }
}
