/*
 * Turns on-call duty and call-out data into roster display models, and turns edited call-outs back
 * into the command that assigns them. MapOnCallDuties builds each OnCallDuty from a DTO. It then
 * hands the finished object to the icon mapper and the app feature service, so those two calls
 * must follow construction. MapCallOutTimes reads call-outs into editable CallOutTime items, and
 * MapCallOut turns such items back into CalloutDto entries through MapCallOutDto.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Services;
using AppFeatures = Loop.Core.Features.AppFeatures;
using TimeSpan = System.TimeSpan;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class OnCallDutyMapper : IOnCallDutyMapper
    {
        private readonly IRosterCommonMapper _rosterCommonMapper;
        private readonly IRosterIconMapper _iconMapper;
        private readonly IDutyLocationMapper _dutyLocationMapper;
		private readonly IRosterItemAppFeatureService _rosterItemAppFeatureService;
		private readonly ILocalizationService _localizationService;

        public OnCallDutyMapper(IRosterCommonMapper rosterCommonMapper, IRosterIconMapper iconMapper, IDutyLocationMapper dutyLocationMapper, IRosterItemAppFeatureService rosterItemAppFeatureService, ILocalizationService localizationService)
        {
            _rosterCommonMapper = rosterCommonMapper;
            _iconMapper = iconMapper;
            _dutyLocationMapper = dutyLocationMapper;
			_rosterItemAppFeatureService = rosterItemAppFeatureService;
			_localizationService = localizationService;
        }

		/// <summary>
		/// Null input yields an empty list. Otherwise the Select stays lazy, so each enumeration
		/// maps again, producing new objects, new DateTime.Now fallbacks and, where no id exists, a
		/// new Guid.
		/// </summary>
		public IEnumerable<OnCallDuty> MapOnCallDuties(IEnumerable<OnCallDutyDto> result, AppFeatures appFeatures)
        {
            return result?.Select(x =>
            {
                // Times use 24-hour HH:mm. A missing ActualStart or ActualEnd leaves null here, so
                // StartEndTime below shows only one side, e.g. " - 17:00".
                var startTime = x?.ActualStart?.ToString("HH:mm");
                var endTime = x?.ActualEnd?.ToString("HH:mm");

                // DateFormatted is the day number and the full month name under the current
                // culture, or a single space when Date is missing. PostingId is 0 when Posting.Id
                // is absent or not an integer.
                var onCallDuty = new OnCallDuty
                {
                    DutyShortName = x?.ShiftShortName,
                    Name = x?.ShiftName,
                    ResourcingUnit = x?.OrgUnitName,
                    Date = x?.Date ?? new DateTime(),
                    DateFormatted = $"{x?.Date?.Day} {x?.Date?.ToString("MMMM")}",
                    StartEndTime = startTime + " - " + endTime,
                    RestTime = _rosterCommonMapper.FormatTimeDuration(x?.RestTime),
                    WorkTime = _rosterCommonMapper.FormatTimeDuration(x?.WorkTime),
                    NumCallOuts = x?.NumCallOuts,
                    RosterLocationDetails = _dutyLocationMapper.MapRosterLocationDetails(x?.LocationDetails),
                    DutyAssignmentId = x?.DutyAssignment?.Id ?? x?.DutyAssignmentId.ToString(),
                    Id = x?.DutyAssignment?.Id ?? x?.DutyAssignmentId.ToString() ?? Guid.NewGuid().ToString(),
                    CallOutTimes = new ObservableCollection<CallOutTime>(),
                    IsExpanded = false,
                    StartDate = x?.ActualStart ?? DateTime.Now,
                    EndDate = x?.ActualEnd ?? DateTime.Now,
                    RosterItemType = RosterItemType.OnCall,
                    ExtendedTime = x?.IsExtendedTime ?? false,
                    PlannedTimesDiffer = x?.PlannedTimesDiffer ?? false,
                    StartTime = startTime,
                    EndTime = endTime,
					CallOutTypeID = x.CallOutTypeID,
					CallOutTypeName = x.CallOutTypeName,
					IsCancelled = x.IsCancelled,
					CancellationTime = x.CancelledOn?.ToString("dd MMM yyyy HH:mm"),
					CancelledLeadTime = GetFormattedCancelledLeadTime(x.LeadTimeDifference),
					CancelReason = x.CancelReason,
					PostingId = int.TryParse(x.Posting?.Id, out var postingId) ? postingId : 0
				};
                // Icons are mapped from the finished duty, so this must run after the initializer;
                // HasDutyIcons records whether any came back.
                onCallDuty.DutyIcons = new ObservableCollection<IconKey>(_iconMapper.MapOnCallDutyIcons(onCallDuty));
                onCallDuty.HasDutyIcons = onCallDuty.DutyIcons.Any();

				// Runs last, so the feature service receives the duty with its location details
				// already mapped.
				_rosterItemAppFeatureService.SetLocationDetailsBasedOnAppFeatures(onCallDuty, appFeatures);

				return onCallDuty;
            }) ?? new List<OnCallDuty>();
        }

        /// <summary>
        /// Builds "days hours" text from only the Days and Hours parts of the span, dropping
        /// minutes. Days keep their sign while hours are shown as absolute, and the singular key is
        /// used for exactly one. A span of minus 29 hours has Days -1 and Hours -5, giving "-1 Day"
        /// followed by 5 and the HoursShort text. A null or sub-hour span gives a single space.
        /// </summary>
        private string GetFormattedCancelledLeadTime(TimeSpan? leadTimeDifference)
		{
			int days = leadTimeDifference?.Days ?? 0;
			int hours = leadTimeDifference?.Hours ?? 0;

            var dayShortText = Math.Abs(days) > 0
                ? $"{days} {(Math.Abs(days) > 1 ? _localizationService.Translate("Days") : _localizationService.Translate("Day"))}"
                : "";

			var hourShortText = Math.Abs(hours) > 0
				? $"{Math.Abs(hours)} {(Math.Abs(hours) > 1 ? _localizationService.Translate("HoursShort") : _localizationService.Translate("HoursAbbreviation"))}"
				: "";

			return $"{dayShortText} {hourShortText}";
		}

        /// <summary>
        /// Dates are found by formatting each source time as text and parsing it back; a value that
        /// fails to parse stays DateTime.MinValue, giving 00:00 times. Reason and rate ids come
        /// from the nested object when it exists (0 if its Id is not an integer), and otherwise
        /// from the flat id field. A null result or null Callouts gives an empty list.
        /// </summary>
        public IEnumerable<CallOutTime> MapCallOutTimes(LoopOnCallDutyAssignmentCallouts result)
        {
            var response = result?.Callouts?.Select(x =>
            {
                DateTime.TryParse(x?.StartTime?.ToString(), out var startDate);
                DateTime.TryParse(x?.EndTime?.ToString(), out var endDate);
                int.TryParse(x?.WorkRate?.Id, out var workRateId);
                int.TryParse(x?.TimesheetEntryReason?.Id, out var timesheetEntryReasonId);

                var callOutDateTime = new CallOutTime
                {
                    StartDate = startDate,
                    EndDate = endDate,
                    DurationFormatted = $"({_rosterCommonMapper.FormatTimeDuration(x?.Duration)})",
                    StartTime = startDate.TimeOfDay,
                    EndTime = endDate.TimeOfDay,
                    StartEndTime = $"{startDate.TimeOfDay:hh\\:mm} - {endDate.TimeOfDay:hh\\:mm}",
                    Entry = x?.Entry ?? 0,
                    IsDeleted = x?.IsDeleted ?? false,
                    TimesheetEntryReasonId = x?.TimesheetEntryReason != null ? timesheetEntryReasonId : x?.TimesheetEntryReasonId ?? 0,
                    WorkRateId = x?.WorkRate != null ? workRateId : x?.WorkRateId ?? 0,
                    RateTitle = x?.RateTitle,
                    ReasonTitle = x?.ReasonTitle,
                    StartCallOutTime = $"{startDate.TimeOfDay:hh\\:mm}",
                    EndCallOutTime = $"{endDate.TimeOfDay:hh\\:mm}"
                };

                return callOutDateTime;
            });

            return response?.ToList() ?? new List<CallOutTime>();
        }

        /// <summary>
        /// Convert.ToInt32 turns a null id into 0 and throws FormatException for non-numeric text.
        /// </summary>
        public AssignCalloutsCommandDto MapCallOut(List<CallOutTime> callOut, string dutyAssignmentId)
        {
            var modifiedCallOuts = MapCallOutDto(callOut);

            var assignCalloutsCommandDTO = new AssignCalloutsCommandDto
            {
                DutyAssignmentID = Convert.ToInt32(dutyAssignmentId),
                Callouts = modifiedCallOuts
            };

            return assignCalloutsCommandDTO;
        }

        /// <summary>
        /// Returns null for a null list. Negative entries become 0, and a deleted call-out is sent
        /// with zero duration. Otherwise the duration is the whole minutes between the dates,
        /// rounded, so 09:00 to 10:30 gives 90.
        /// </summary>
        public IList<CalloutDto> MapCallOutDto(IEnumerable<CallOutTime> callOutList)
        {
            return callOutList?.Select(x => new CalloutDto
            {
                StartTime = x.StartDate,
                EndTime = x.EndDate,
                Reason = x.TimesheetEntryReasonId,
                WorkRate = x.WorkRateId,
                Entry = x.Entry > 0 ? x.Entry : 0,
                Duration = x.IsDeleted ? 0 : Convert.ToInt32((x.EndDate - x.StartDate).TotalMinutes)
            }).ToList();
        }

    }
}
