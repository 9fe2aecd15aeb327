/*
 * Converts between the app's time clock models and the service DTOs, setting the fixed fields of
 * the attendance command.
 */
using System;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.TimeClocks;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class TimeClockMapper : ITimeClockMapper
    {
        /// <summary>
        /// Only the event time and person vary per call; the event type parameter and the flag
        /// allowing unexpected attendance are fixed for every command.
        /// </summary>
        public ProccessAttendanceEventCommandDto MapProccessAttendanceEventCommand(DateTime eventTime, int personId)
        {
            return new ProccessAttendanceEventCommandDto
            {
                EventTime = eventTime,
                UserId = personId,
                AttendanceEventTypeParameter = 6,
                AllowUnexpectedAttendance = true
            };
        }

        public PersonAttendanceEvent MapLatestAttendanceEvent(LoopPersonAttendanceEvent result)
        {
            return new PersonAttendanceEvent
            {
                EventTime = result.EventTime.Value,
                HasClockInOutProblem = result.HasUnplannedClockInClockOutAttendanceProblem.Value,
            };
        }
    }
}
