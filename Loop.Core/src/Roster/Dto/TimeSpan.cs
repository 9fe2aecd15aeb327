/*
 * Plain JSON model of a time span that breaks it into ticks, component parts and fractional
 * totals. All values are nullable and can be set only through the constructor or by deserializing.
 */
using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    /// <summary>
    /// Shares its name with System.TimeSpan. Inside the Loop.Core.Roster.Dto namespace the plain
    /// name TimeSpan resolves to this class rather than the System struct, even with using System.
    /// </summary>
    public class TimeSpan
    {
        public TimeSpan()
        {
        }

        /// <summary>
        /// Each value is stored as passed, and nothing derives one from another. Passing hours 1
        /// and minutes 30, for example, leaves totalMinutes null rather than 90.
        /// </summary>
        public TimeSpan(long? ticks = default, int? days = default, int? hours = default, int? milliseconds = default, int? minutes = default, int? seconds = default, double? totalDays = default, double? totalHours = default, double? totalMilliseconds = default, double? totalMinutes = default, double? totalSeconds = default)
        {
            Ticks = ticks;
            Days = days;
            Hours = hours;
            Milliseconds = milliseconds;
            Minutes = minutes;
            Seconds = seconds;
            TotalDays = totalDays;
            TotalHours = totalHours;
            TotalMilliseconds = totalMilliseconds;
            TotalMinutes = totalMinutes;
            TotalSeconds = totalSeconds;
        }

        /// <summary>
        /// Private setters mean only the constructor sets these in code. Newtonsoft still fills
        /// them on deserialization because each carries a JsonProperty attribute.
        /// </summary>
        [JsonProperty(PropertyName = "ticks")]
        public long? Ticks { get; private set; }

        [JsonProperty(PropertyName = "days")]
        public int? Days { get; private set; }

        [JsonProperty(PropertyName = "hours")]
        public int? Hours { get; private set; }

        [JsonProperty(PropertyName = "milliseconds")]
        public int? Milliseconds { get; private set; }

        [JsonProperty(PropertyName = "minutes")]
        public int? Minutes { get; private set; }

        [JsonProperty(PropertyName = "seconds")]
        public int? Seconds { get; private set; }

        [JsonProperty(PropertyName = "totalDays")]
        public double? TotalDays { get; private set; }

        [JsonProperty(PropertyName = "totalHours")]
        public double? TotalHours { get; private set; }

        [JsonProperty(PropertyName = "totalMilliseconds")]
        public double? TotalMilliseconds { get; private set; }

        [JsonProperty(PropertyName = "totalMinutes")]
        public double? TotalMinutes { get; private set; }

        [JsonProperty(PropertyName = "totalSeconds")]
        public double? TotalSeconds { get; private set; }
    }
}
