/*
 * Converts roster timesheet data between API DTOs and app models, with each method standing alone.
 * Timesheet commands are built from a duty plus the user's chosen times, available shifts are
 * filtered by posting, labelled, sorted and wrapped in one translated "Duties" group, and
 * unavailability reason names are replaced by translated keys. Hours-assignment weeks are mapped
 * through the injected duty mapper, which also expands non-effectives that span several days.
 * Several methods change the response objects they are given and return them, so callers see those
 * changes on their own instances.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Timesheets;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class TimesheetsMapper : ITimesheetsMapper
    {
        private readonly ILocalizationService _localizationService;
        private readonly IDutyMapper _dutyMapper;

        public TimesheetsMapper(ILocalizationService localizationService, IDutyMapper dutyMapper)
        {
            _localizationService = localizationService;
            _dutyMapper = dutyMapper;
        }

        public AddModifyTimesheetCommandDto MapAddTimesheetCommand(DutyModel duty, DateTime selectedStart, DateTime selectedEnd, int? selectedRest)
        {
            var request = new AddModifyTimesheetCommandDto
            {
                Id = duty.Id,
                ConfirmedStart = selectedStart,
                ConfirmedEnd = selectedEnd
            };

            // A null selectedRest falls back to the duty's own rest minutes, while an explicit 0
            // is kept as zero rest.
            request.RestTime = selectedRest ?? duty.RestTimeInMinutes;
            return request;
        }

        public List<AvailableShiftGroup> MapRosterPeriodWeeks(List<AvailableShiftsGroup> responseData, int postingId)
        {
            var allAvailableShifts = new List<AvailableShift>();
            foreach (var availableShiftsGroup in responseData)
            {
                // Shifts from every group are merged into one flat list, keeping only those for
                // the requested posting.
                allAvailableShifts.AddRange(availableShiftsGroup.AvailableShiftGroups.Where(x => x.PostingID == postingId));
            }

            if (!allAvailableShifts.Any())
            {
                // No matching shifts gives an empty list rather than a "Duties" group with no
                // shifts.
                return new List<AvailableShiftGroup>();
            }

            foreach (var shift in allAvailableShifts)
            {
                // A failed parse leaves the TimeSpan at zero, so a missing or malformed time shows
                // as "00:00"; for example, "07:30:00" and "15:00:00" give the label "07:30 -
                // 15:00".
                TimeSpan.TryParseExact(shift.Start, @"hh\:mm\:ss", CultureInfo.InvariantCulture, out var startTime);
                TimeSpan.TryParseExact(shift.End, @"hh\:mm\:ss", CultureInfo.InvariantCulture, out var endTime);

                shift.StartEndTime = $"{startTime:hh\\:mm} - {endTime:hh\\:mm}";
            }

            // Shifts whose times are not shown are split off and sorted by name so that they can
            // be placed after all timed shifts.
            var emptyTimeShifts = allAvailableShifts
                .Where(shift => !shift.IsStartEndTimeVisible)
                .OrderBy(shift => shift.Name)
                .ToList();

            // Start and End are sorted as strings, which matches time order for zero-padded
            // hh:mm:ss values.
            allAvailableShifts = allAvailableShifts
                .Where(shift => shift.IsStartEndTimeVisible)
                .OrderBy(shift => shift.Start)
                .ThenBy(shift => shift.End)
                .ThenBy(shift => shift.Name)
                .ToList();

            allAvailableShifts.AddRange(emptyTimeShifts);

            var availableShiftsGroups = new List<AvailableShiftGroup>
            {
                new AvailableShiftGroup(_localizationService.Translate("Duties"), allAvailableShifts)
            };

            return availableShiftsGroups;
        }

        public NonEffectiveGroup MapUnavailabilities(NonEffectiveGroup responseData)
        {
            foreach (var group in responseData.NonEffectiveReasonGroups)
            {
                var firstNameSplit = group.Name.Split(' ');
                // The translation key is the first two words joined with no space, so "Annual
                // Leave Paid" looks up "AnnualLeave"; a one-word name is used as it is.
                var actualFirstName = firstNameSplit.Length > 1 ? firstNameSplit[0] + firstNameSplit[1] : firstNameSplit[0];

                // The name is replaced with the translated first name
                group.Name = _localizationService.Translate(actualFirstName);
            }

            return responseData;
        }

        public TimesheetPostingWeekModel MapHoursAssigmentWeeks(HoursAssignmentsWeekDto rosterWeek, AppFeatures appFeatures, bool useLocation)
        {
            // A null week or null collections give empty lists, and NetTimeLeft stays null.
            var duties = rosterWeek?.Duties?.Select(x => _dutyMapper.MapAssignedDuty(x, appFeatures, useLocation))?.ToList() ?? new List<IRosterItem>();

            var nonEffectives = rosterWeek?.NonEffectives?
                .Select(x => _dutyMapper.MapNonEffective(x))
                .ToList() ?? new List<Models.Personal.NonEffectiveForPerson>();

            // The result is cast back to NonEffectiveForPerson, so every item that
            // AddNonEffectiveMultiDays returns must be of that type or the cast throws.
            var nonEffectivesMulti = _dutyMapper.AddNonEffectiveMultiDays(nonEffectives.Cast<IRosterItem>().ToList(), true);
            return new TimesheetPostingWeekModel()
            {
                NetTimeLeft = rosterWeek?.NetTimeLeftInMinutes,
                Duties = duties,
                NonEffectives = nonEffectivesMulti.Cast<Models.Personal.NonEffectiveForPerson>().ToList(),
            };
        }
    }
}
