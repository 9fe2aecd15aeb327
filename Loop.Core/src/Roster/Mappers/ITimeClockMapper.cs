/*
 * Declares clocking conversions. An event time and an int person id become an attendance command
 * DTO, and the latest attendance event response becomes a model.
 */
using System;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.TimeClocks;

namespace Loop.Core.Roster.Mappers
{
    public interface ITimeClockMapper
    {
        ProccessAttendanceEventCommandDto MapProccessAttendanceEventCommand(DateTime eventTime, int personId);

        PersonAttendanceEvent MapLatestAttendanceEvent(LoopPersonAttendanceEvent result);
    }
}
