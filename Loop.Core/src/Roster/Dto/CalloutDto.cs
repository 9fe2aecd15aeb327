/*
 * Holds a call-out's start and end times and four integer fields, all nullable, for JSON through
 * Newtonsoft.Json.
 */
namespace Loop.Core.Roster.Dto
{
    using System;
    using Newtonsoft.Json;

    public class CalloutDto
    {
        public CalloutDto()
        {
        }


        /// <summary>
        /// Every argument defaults to null, so a caller sets only the values it has.
        /// </summary>
        public CalloutDto(DateTime? startTime = null, DateTime? endTime = null, int? duration = null, int? entry = null, int? workRate = null, int? reason = null)
        {
            StartTime = startTime;
            EndTime = endTime;
            Duration = duration;
            Entry = entry;
            WorkRate = workRate;
            Reason = reason;
        }



        [JsonProperty(PropertyName = "startTime")]
        public DateTime? StartTime { get; set; }


        [JsonProperty(PropertyName = "endTime")]
        public DateTime? EndTime { get; set; }


        /// <summary>
        /// An int here, not the TimeSpan used by CallOutEntryCallOutEntryV1, and this code does not
        /// fix its unit.
        /// </summary>
        [JsonProperty(PropertyName = "duration")]
        public int? Duration { get; set; }


        /// <summary>
        /// Entry, WorkRate and Reason are nullable, so an absent key stays null and is distinct
        /// from 0.
        /// </summary>
        [JsonProperty(PropertyName = "entry")]
        public int? Entry { get; set; }


        [JsonProperty(PropertyName = "workRate")]
        public int? WorkRate { get; set; }


        [JsonProperty(PropertyName = "reason")]
        public int? Reason { get; set; }
    }
}
