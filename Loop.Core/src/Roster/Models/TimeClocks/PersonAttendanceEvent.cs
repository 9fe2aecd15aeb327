using System;

namespace Loop.Core.Roster.Models.TimeClocks
{
    /// <summary>
    /// The person's latest clock-in or clock-out, and whether it shows an attendance problem.
    /// </summary>
    public class PersonAttendanceEvent
    {
        public DateTime EventTime { get; set; }
        public bool HasClockInOutProblem { get; set; }
    }
}
