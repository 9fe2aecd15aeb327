/*
 * Declares timesheet conversions. A duty with a chosen start, end and rest becomes an
 * add-or-modify command, and shift groups, a week of hours assignments and unavailabilities become
 * models.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Timesheets;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers
{
    public interface ITimesheetsMapper
    {
        /// <summary>
        /// selectedRest is nullable, so a timesheet command can be mapped with no rest value.
        /// </summary>
        AddModifyTimesheetCommandDto MapAddTimesheetCommand(DutyModel duty, DateTime selectedStart, DateTime selectedEnd,
            int? selectedRest);

        List<AvailableShiftGroup> MapRosterPeriodWeeks(List<AvailableShiftsGroup> responseData, int postingId);

        TimesheetPostingWeekModel MapHoursAssigmentWeeks(HoursAssignmentsWeekDto rosterWeek, AppFeatures appFeatures,
            bool useLocation);

        /// <summary>
        /// Takes and returns the same NonEffectiveGroup type.
        /// </summary>
        NonEffectiveGroup MapUnavailabilities(NonEffectiveGroup responseData);
    }
}
