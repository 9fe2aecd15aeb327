/*
 * Records one attendance event for a person: when it happened, and whether it carries an unplanned
 * clock-in/clock-out problem.
 */
using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
    public class LoopPersonAttendanceEvent
    {
        public LoopPersonAttendanceEvent()
        {
        }

        public LoopPersonAttendanceEvent(
            DateTime? eventTime = null,
            bool? hasUnplannedClockInClockOutAttendanceProblem = null)
        {
            EventTime = eventTime;
            HasUnplannedClockInClockOutAttendanceProblem = hasUnplannedClockInClockOutAttendanceProblem;
        }

        [JsonProperty(PropertyName = "eventTime")]
        public DateTime? EventTime { get; set; }

        /// <summary>
        /// Nullable, so a missing flag is kept as null rather than read as false.
        /// </summary>
        [JsonProperty(PropertyName = "hasUnplannedClockInClockOutAttendanceProblem")]
        public bool? HasUnplannedClockInClockOutAttendanceProblem { get; set; }
    }
}
