/*
 * Holds one call-out entry, made of a rate as text, a duration and optional start and end times,
 * for JSON through Newtonsoft.Json.
 */
namespace Loop.Core.Roster.Dto
{
    using System;
    using Newtonsoft.Json;

    public class CallOutEntryCallOutEntryV1
    {
        public CallOutEntryCallOutEntryV1()
        {
        }


        public CallOutEntryCallOutEntryV1(string rate = null, TimeSpan duration = default(TimeSpan), DateTime? start = null, DateTime? end = null)
        {
            Rate = rate;
            Duration = duration;
            Start = start;
            End = end;
        }



        [JsonProperty(PropertyName = "rate")]
        public string Rate { get; set; }


        /// <summary>
        /// Not nullable, so a missing "duration" key leaves TimeSpan.Zero, which can't be told
        /// apart from a real zero.
        /// </summary>
        [JsonProperty(PropertyName = "duration")]
        public TimeSpan Duration { get; set; }


        /// <summary>
        /// Nullable, so a missing key stays null rather than becoming DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "start")]
        public DateTime? Start { get; set; }


        [JsonProperty(PropertyName = "end")]
        public DateTime? End { get; set; }
    }
}
