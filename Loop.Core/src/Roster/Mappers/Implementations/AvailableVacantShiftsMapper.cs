/*
 * Turns vacant-duty responses into AvailableDutyModel items for display. MapAvailableDuties copies
 * the summary fields of each response item, then hands the partly built model to
 * MapAvailableDutyDetails, which fills in the duration, rest, work-time and owning-unit fields. A
 * second MapAvailableDutyDetails overload fills the same detail fields from a separate
 * VacantDutyDetails object onto a model that was already mapped. Time-length text comes from the
 * injected IRosterCommonMapper, partly through the private DurationText helper.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.RequestDuty;
using Loop.Core.Utilities;
using System.Collections.Generic;
using System.Linq;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class AvailableVacantShiftsMapper : IAvailableVacantShiftsMapper
    {
        private readonly IRosterCommonMapper _rosterCommonMapper;

        public AvailableVacantShiftsMapper(IRosterCommonMapper rosterCommonMapper)
        {
            _rosterCommonMapper = rosterCommonMapper;
        }

        /// <summary>
        /// Returns an empty list, not null, when the input is null. Each id prefers the nested
        /// object's Id and falls back to the scalar id as a string, so an item carrying only DutyId
        /// still gets a DutyId.
        /// </summary>
        public IEnumerable<AvailableDutyModel> MapAvailableDuties(IEnumerable<LoopAvailableVacantDuty> vacantShiftsResponse, AppFeatures appFeatures)=>
            vacantShiftsResponse?.Select(x =>
            {
                // When NumberOfVacancies is missing or not an integer, TryParse leaves
                // numberOfVacanciesValue at 0, while the display text below still shows the raw
                // value. For example, "3" gives 3 here and "x3" for display.
                int.TryParse(x?.NumberOfVacancies, out var numberOfVacanciesValue);

                var availableDuty = new AvailableDutyModel
                {
                    DutyId = x?.Duty?.Id ?? x?.DutyId?.ToString(),
                    DutyRequirementId = x?.DutyRequirement?.Id ?? x?.DutyRequirementId.ToString(),
                    RequirementName = x?.RequrementName,
                    SlaveDutyRequirementId = x?.SlaveDutyRequirement?.Id ?? x?.SlaveDutyRequirementId?.ToString(),
                    LocationId = x?.RosterLocation?.Id ?? x?.RosterLocationId?.ToString(),
                    ShiftType = _rosterCommonMapper.GetShiftType(x?.ShiftType),
                    ShiftColourOverrideStylistSuffix = x?.ShiftColourOverrideStylistSuffix,
                    ShiftShortName = x?.ShiftShortName,
                    ShiftLongName = x?.ShiftLongName,
                    PlannedStart = x?.PlannedStart,
                    PlannedEnd = x?.PlannedEnd,
                    StartEndTime = $"{x?.PlannedStart} - {x?.PlannedEnd}",
                    NumberOfVacancies = $"x{x?.NumberOfVacancies}",
                    NumberOfVacanciesValue = numberOfVacanciesValue,
                    LocationName = x?.RosterLocationName,
                    ShiftId = x?.Shift?.Id ?? x?.ShiftId.ToString(),
                    AllowRequestsOverRosterDemand = x.AllowRequestsOverRosterDemand
                };

                return MapAvailableDutyDetails(x, availableDuty, appFeatures);
            }).ToList() ?? new List<AvailableDutyModel>();

        public AvailableDutyModel MapAvailableDutyDetails(LoopAvailableVacantDuty loopAvailableVacantDuty,
            AvailableDutyModel availableDuty, AppFeatures appFeatures)
        {
            // If none of the four detail fields is present, the model is returned unchanged and
            // DetailsLoaded is not set to true by this method.
            if (loopAvailableVacantDuty?.Duration == null && loopAvailableVacantDuty?.WorkTime == null &&
                loopAvailableVacantDuty?.PlannedRestStart == null && loopAvailableVacantDuty?.OwningUnitShortName == null)
            {
                return availableDuty;
            }

            availableDuty.DetailsLoaded = true;
            availableDuty.Duration = DurationText(loopAvailableVacantDuty?.Duration, loopAvailableVacantDuty?.WorkTime);
            // Rest time shows only when the CanViewRestStart feature is enabled and a rest start
            // exists. A null feature set counts as disabled.
            availableDuty.HasRestTime = appFeatures?.CanViewRestStart?.IsEnabled == true && loopAvailableVacantDuty?.PlannedRestStart.HasValue == true;

            availableDuty.HasLocation = !string.IsNullOrEmpty(availableDuty?.LocationName);

            // HasDuration is assigned only inside this branch, so without a rest time it keeps
            // whatever value the model already had.
            if (availableDuty.HasRestTime)
            {
                availableDuty.PlannedRestTime = loopAvailableVacantDuty?.PlannedRestStart.Value.ToString("HH:mm");
                availableDuty.HasDuration = loopAvailableVacantDuty?.Duration > 0;
            }

            availableDuty.PlannedWorkTime = loopAvailableVacantDuty?.WorkTime ?? 0;
            availableDuty.WorkTimeFormatted = _rosterCommonMapper.FormatTimeDuration(loopAvailableVacantDuty?.WorkTime);
            availableDuty.OwningUnitShortName = loopAvailableVacantDuty?.OwningUnitShortName;

            return availableDuty;
        }

        /// <summary>
        /// Unlike the other overload, this one has no early return when all fields are empty and
        /// never sets DetailsLoaded. The rest start arrives as a string here, and a blank one
        /// counts as absent.
        /// </summary>
        public AvailableDutyModel MapAvailableDutyDetails(VacantDutyDetails availableDutyDetails,
            AvailableDutyModel availableDuty, AppFeatures appFeatures)
        {
            availableDuty.Duration = DurationText(availableDutyDetails?.Duration, availableDutyDetails?.PlannedWorkTime);
            availableDuty.HasRestTime = appFeatures?.CanViewRestStart?.IsEnabled == true && !string.IsNullOrWhiteSpace(availableDutyDetails?.PlannedRestStart);
            availableDuty.HasLocation = !string.IsNullOrEmpty(availableDuty?.LocationName);

            if (availableDuty.HasRestTime)
            {
                availableDuty.PlannedRestTime = availableDutyDetails?.PlannedRestStart.GetTimeFromTimeSpanString();
                availableDuty.HasDuration = availableDutyDetails?.Duration > 0;
            }

            availableDuty.PlannedWorkTime = availableDutyDetails?.PlannedWorkTime ?? 0;
            availableDuty.WorkTimeFormatted = _rosterCommonMapper.FormatTimeDuration(availableDutyDetails?.PlannedWorkTime);
            availableDuty.OwningUnitShortName = availableDutyDetails?.OwningUnitShortName;
            return availableDuty;
        }

        /// <summary>
        /// Subtraction binds tighter than ??, so this is (duration - plannedWorkTime) ?? 0. For
        /// example, 480 and 450 give 30, while a null in either argument gives 0 before formatting.
        /// </summary>
        private string DurationText(int? duration, int? plannedWorkTime) =>
            _rosterCommonMapper.FormatTimeDuration(duration - plannedWorkTime ?? 0);
    }
}
