/*
 * Converts overtime records from four source shapes into the shared OvertimeModel list used by the
 * roster code. Each overload returns an empty list instead of null when given a null list. The two
 * overloads whose durations are minutes pass them through the injected common mapper's
 * FormatTimeDuration to build DurationString. The other two copy the duration text as received.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.Common;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class DutyOvertimeMapper : IDutyOvertimeMapper
    {
        /// <summary>
        /// Supplies the duration formatting used by the OvertimeEntry and EmployeeAccessOvertimeDto
        /// overloads.
        /// </summary>
        private readonly IRosterCommonMapper _rosterCommonMapper;

        public DutyOvertimeMapper(IRosterCommonMapper rosterCommonMapper)
        {
            _rosterCommonMapper = rosterCommonMapper;
        }

        /// <summary>
        /// Copies fields one to one. This source has no separate display string, so the raw
        /// Duration fills both Duration and DurationString, and a null element yields a model with
        /// every field null.
        /// </summary>
        public List<OvertimeModel> MapOvertime(IList<OvertimeEntryOvertimeEntryV1> overtimes)
        {
            return overtimes?.Select(overtime => new OvertimeModel
            {
                RateId = overtime?.RateId,
                ReasonId = overtime?.ReasonId,
                Rate = overtime?.Rate,
                Duration = overtime?.Duration,
                DurationString = overtime?.Duration,
                Description = overtime?.Description,
                Start = overtime?.Start,
                End = overtime?.End
            }).ToList() ?? new List<OvertimeModel>();
        }

        /// <summary>
        /// Same mapping as the previous overload, except that this source carries its own
        /// DurationString.
        /// </summary>
        public List<OvertimeModel> MapOvertime(IList<SolveZoOvertimeV1> overtimes)
        {
            return overtimes?.Select(overtime => new OvertimeModel
            {
                RateId = overtime?.RateId,
                ReasonId = overtime?.ReasonId,
                Rate = overtime?.Rate,
                Duration = overtime?.Duration,
                DurationString = overtime?.DurationString,
                Description = overtime?.Description,
                Start = overtime?.Start,
                End = overtime?.End
            }).ToList() ?? new List<OvertimeModel>();
        }

        /// <summary>
        /// Turns typed entries into text. Nullable ids and times fall back to their default values,
        /// so a missing start or end becomes "00:00" and a missing id becomes the default value's
        /// text. Index records each entry's position in the input list.
        /// </summary>
        public List<OvertimeModel> MapOvertime(IList<OvertimeEntry> overtimes)
        {
            return (overtimes
                           ?.Select((overtime, index) =>
                           {
                               // If Duration is not an integer, TryParse leaves rateInMinutes at
                               // 0, so DurationString is whatever FormatTimeDuration gives for
                               // zero. Duration itself keeps the raw text, for example "90".
                               int.TryParse(overtime?.Duration, out int rateInMinutes);
                               string rateAsString =
                                   _rosterCommonMapper.FormatTimeDuration(rateInMinutes);

                               return new OvertimeModel
                               {
                                   RateId = overtime?.RateId.GetValueOrDefault().ToString(),
                                   ReasonId = overtime?.ReasonId.GetValueOrDefault().ToString(),
                                   Rate = overtime?.Rate,
                                   Duration = overtime?.Duration,
                                   DurationString = rateAsString,
                                   Description = overtime?.Description,
                                   Start = overtime?.Start.GetValueOrDefault().ToString("HH:mm"),
                                   End = overtime?.End.GetValueOrDefault().ToString("HH:mm"),
                                   ReasonName = overtime?.ReasonName,
                                   ApplicabilityType = overtime?.ApplicabilityType,
                                   ApplicabilityTypeName = overtime?.ApplicabilityTypeName,
                                   MultipartShiftSlice = overtime?.MultipartShiftSlice,
                                   TimesheetEntryBreakdownType = overtime?.TimesheetEntyrBreakdownType,
                                   ManuallyEntered = overtime?.ManuallyEntered,
                                   Index = index
                               };
                           })
                           .ToList()) 
                ?? new List<OvertimeModel>();
        }

        /// <summary>
        /// Here Duration and DurationString both get the formatted minutes rather than a raw
        /// number. Times are written as 24-hour "HH:mm", so five past two in the afternoon becomes
        /// "14:05".
        /// </summary>
        public List<OvertimeModel> MapOvertime(IList<EmployeeAccessOvertimeDto> overtimes)
        {
            return overtimes
                           ?.Select(overtime =>
                           {
                               string durationString =
                                   _rosterCommonMapper.FormatTimeDuration(overtime.DurationInMinutes);

                               return new OvertimeModel
                               {
                                   RateId = overtime?.RateId.ToString(),
                                   ReasonId = overtime?.ReasonId.ToString(),
                                   Rate = overtime?.Rate,
                                   Duration = durationString,
                                   DurationString = durationString,
                                   Description = overtime?.Description,
                                   Start = overtime?.Start.ToString("HH:mm"),
                                   End = overtime?.End.ToString("HH:mm"),
                               };
                           })
                           .ToList() 
                ?? new List<OvertimeModel>();
        }
    }
}
