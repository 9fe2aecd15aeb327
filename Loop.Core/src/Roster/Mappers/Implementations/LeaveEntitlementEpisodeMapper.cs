/*
 * Turns roster non-effective (leave) records into LeaveEntitlementEpisodeModel display models,
 * then enriches existing episodes in later passes. MapEntitlementEpisodes builds the base episodes
 * sorted by start date. MapEpisodeRuleBreakages and MapNonEffectiveDetails each fill more fields
 * on an episode it already returned. Every pass rebuilds Icons from the icon mapper, so the icons
 * follow whatever fields are set at that point. Labels come from the localization service, and
 * durations are formatted by the common mapper in hours or days depending on Units and
 * ShouldDisplayInDays.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Models.Personal;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers.Implementations
{
    using Loop.Core.Utilities;
    /// <summary>
    /// Holds no state of its own besides the three injected services, so every method works only on
    /// the arguments it is given.
    /// </summary>
    public class LeaveEntitlementEpisodeMapper : ILeaveEntitlementEpisodeMapper
    {
        private readonly IRosterIconMapper _rosterIconMapper;
        private readonly ILocalizationService _localizationService;
        private readonly IRosterCommonMapper _rosterCommonMapper;

        public LeaveEntitlementEpisodeMapper(IRosterIconMapper rosterIconMapper, ILocalizationService localizationService, IRosterCommonMapper rosterCommonMapper)
        {
            _rosterIconMapper = rosterIconMapper;
            _localizationService = localizationService;
            _rosterCommonMapper = rosterCommonMapper;
        }

        /// <summary>
        /// A null list yields an empty list, while a null item still yields an episode built from
        /// default values, because every read uses x?.
        /// </summary>
        public IEnumerable<LeaveEntitlementEpisodeModel> MapEntitlementEpisodes(IList<LoopNonEffective> nonEffectives, double personNonEffMinsPerDay, LeaveEntitlementUnits units, AppFeatures appFeatures,
            Models.HealthRoster.HealthRosterSettings healthRosterSettings)
        {
            // Ordering by StartDate runs after mapping, and the ?? fallback only applies when
            // nonEffectives itself is null.
            return nonEffectives?.Select(x =>
            {
                // A null or unknown State or Group makes TryParse fail, leaving the enum's zero
                // value; the return values are ignored.
                Enum.TryParse(x?.State, out NonEffectiveStatus status);
                Enum.TryParse(x?.Group, out NonEffectiveReasonGroup group);
                // Missing dates fall back to DateTime.MinValue.
                DateTime start = x?.Start ?? default(DateTime);
                DateTime end = x?.End ?? default(DateTime);

                var defaultStartTime = healthRosterSettings?.DefaultPersonNonEffectiveStartTime?.SettingDateTimeValue;
                var defaultEndTime = healthRosterSettings?.DefaultPersonNonEffectiveEndTime?.SettingDateTimeValue;
                // Without settings, both defaults are midnight. For example, 09:00–13:00 on one
                // day with defaults of 08:00–16:00 counts as partial, so NumberOfDays shows a
                // 240-minute duration.
                var isPartialDay = this.IsPartialDayDuration(start, end, defaultStartTime.GetValueOrDefault(), defaultEndTime.GetValueOrDefault());

                // Id is a new GUID on each call, so it does not identify the same record across
                // two mappings. A Cancelled status is shown with the "Rejected" text.
                var leave = new LeaveEntitlementEpisodeModel
                {
                    Id = Guid.NewGuid().ToString(),
                    RequestStatus = status == NonEffectiveStatus.Cancelled ? _localizationService.Translate("Rejected") : _localizationService.Translate(status.ToString()),
                    NonEffectiveStatus = status,
                    NonEffectiveReasonGroup = group,
                    StartDate = start,
                    EndDate = end,
                    ReasonShortName = x?.ReasonShortName,
                    ReasonLongName = x?.ReasonLongName,
                    PersonNonEffectivePeriodId = x?.PersonNonEffectivePeriod?.Id ?? x?.PersonNonEffectivePeriodId.ToString(),
                    TimePeriodUntilLeaveOccurs = this.FormatTimePeriodUntilLeaveOccurs(status, start, end),
                    NumberOfDays = isPartialDay ? DurationForPartialDay(start, end) : FormatNumberOfDays(start, end),
                    Dates = DateTimeHelpers.FormatDatesForRange(start, end),
                    IsInFuture = DateTimeHelpers.IsInFuture(end),
                    Units = units,
                    DefaultUnavailabilityHours = personNonEffMinsPerDay,
                    ShouldDisplayInDays = appFeatures?.ViewAnnualLeaveInDays?.IsEnabled == true,
                    StartTime = start.TimeOfDay.ToString(@"hh\:mm"),
                    EndTime = end.TimeOfDay.ToString(@"hh\:mm"),
                    IsMultipleDays = start.Date != end.Date
                };

                // Icons are built only after every field above is set, because the icon mapper
                // reads the finished model.
                leave.Icons = new ObservableCollection<LeaveIconKey>(this._rosterIconMapper.GetLeaveIconKeys(leave));

                // IsRequested covers both episodes the user can remove: pending requests, and
                // future approved leave when the cancel feature is on. Only the latter is marked
                // CanBeCancelled and gets "Cancel" instead of "Delete".
                var isRequesting = leave.NonEffectiveStatus == NonEffectiveStatus.Requested;
                var isCancellable = leave.NonEffectiveStatus == NonEffectiveStatus.Approved && leave.IsInFuture && appFeatures?.CanCancelApprovedPersonNonEffectivePeriods?.IsEnabled == true;
                leave.IsRequested = isRequesting || isCancellable;
                leave.CanBeCancelled = isCancellable;
                leave.RemoveEpisodeText = isCancellable ? _localizationService.Translate("Cancel") : _localizationService.Translate("Delete");

                return leave;
            })
            .OrderBy(x => x.StartDate)
            .ToList() ?? new List<LeaveEntitlementEpisodeModel>();
        }

        /// <summary>
        /// The episode must not be null, since it is written to directly. A null list leaves
        /// RuleBreakages null and HasWarnings false, and any breakage, whether warning or
        /// violation, sets HasWarnings.
        /// </summary>
        public LeaveEntitlementEpisodeModel MapEpisodeRuleBreakages(IList<NonEffRuleBreakage> ruleBreakages, LeaveEntitlementEpisodeModel episode)
        {
            episode.RuleBreakages = ruleBreakages?.Select(x => new LeaveRuleBreakage
            {
                IsWarning = x?.IsWarning == true,
                IsViolation = x?.IsViolation == true,
                End = x?.End ?? default(DateTime),
                Messages = x?.NonEffRuleMessages?.Select(m => m.Message).ToList()
            })
            .ToList();

            episode.HasWarnings = episode.RuleBreakages?.Any() == true;
            episode.Icons = new ObservableCollection<LeaveIconKey>(this._rosterIconMapper.GetLeaveIconKeys(episode));

            return episode;
        }

        /// <summary>
        /// When details are null, the fields are reset to empty collections, false and Undetermined
        /// instead of keeping older values. FormatWorkTime runs last because it reads the time
        /// sheets just assigned.
        /// </summary>
        public LeaveEntitlementEpisodeModel MapNonEffectiveDetails(LeaveEntitlementEpisodeModel episode, NonEffectiveForPersonDetails nonEffectiveDetails, string postingId)
        {
            if (episode == null)
            {
                return null;
            }

            episode.IsPartialDay = nonEffectiveDetails?.IsPartialDay ?? false;
            episode.NonEffectiveTimeSheets = new ObservableCollection<NonEffectiveTimeSheetModel>(nonEffectiveDetails?.NonEffectiveTimeSheets ?? new List<NonEffectiveTimeSheetModel>());
            episode.NonEffectivePayrollState = nonEffectiveDetails?.NonEffectivePayrollState ?? NonEffectivePayrollState.Undetermined;
            episode.Notes = new ObservableCollection<Models.Duties.DutyNote>(nonEffectiveDetails?.Notes ?? new List<Models.Duties.DutyNote>());
            episode.HasNotes = nonEffectiveDetails?.HasNotes ?? false;
            episode.Icons = new ObservableCollection<LeaveIconKey>(this._rosterIconMapper.GetLeaveIconKeys(episode));
            FormatWorkTime(episode, postingId);

            return episode;
        }

        /// <summary>
        /// Past or cancelled leave gets no label, and leave under way shows "Ongoing". For example,
        /// a start 10.7 hours away gives "In 10 hours", since the cast truncates. A start 30 hours
        /// away switches to the day count.
        /// </summary>
        private string FormatTimePeriodUntilLeaveOccurs(NonEffectiveStatus status, DateTime startDate, DateTime endDate)
        {
            var now = DateTime.Now;

            if (now > endDate || status == NonEffectiveStatus.Cancelled)
            {
                return null;
            }

            if (DateTimeHelpers.IsBetweenOrEqual(now, startDate, endDate))
            {
                return _localizationService.Translate(@"Ongoing");
            }

            var hoursBetweenTwoDates = DateTimeHelpers.HoursBetweenTwoDates(now, startDate);

            // Guard for a negative gap from the helper, returning no label.
            if (hoursBetweenTwoDates < 0)
            {
                return null;
            }

            return hoursBetweenTwoDates < 24
                        ? $"{_localizationService.Translate(@"In")} {(int)hoursBetweenTwoDates} {_localizationService.Translate(@"Hours")?.ToLower()}"
                        : $"{_localizationService.Translate(@"In")} {DateTimeHelpers.DaysBetweenTwoDates(now, startDate)} {_localizationService.Translate(@"DaysShort")}";
        }

        /// <summary>
        /// Multi-day episodes show a day count, plural from 2 up. Single-day episodes show the
        /// elapsed clock time instead.
        /// </summary>
        private string FormatNumberOfDays(DateTime startDate, DateTime endDate)
        {
            var numberOfDays = DateTimeHelpers.DaysBetweenTwoDates(startDate, endDate);
            var isSingleDay = startDate.Date == endDate.Date;

            if (!isSingleDay)
            {
                return numberOfDays > 1
                       ? $"{numberOfDays} {_localizationService.Translate(@"DaysShort")}"
                       : $"{numberOfDays} {_localizationService.Translate(@"Day")?.ToLower()}";
            }

            var timeSpan = endDate - startDate;
            // The "hh" format shows only the hours component and drops whole days. A single day
            // stays under 24 hours, so 09:00–17:30 gives "08:30".
            timeSpan = TimeSpan.FromHours(timeSpan.TotalHours);

            return timeSpan.ToString(@"hh\:mm");
        }

        /// <summary>
        /// Sums ContractedTime over the time sheets, limited to the given posting when one is
        /// passed, then formats it according to Units.
        /// </summary>
        private void FormatWorkTime(LeaveEntitlementEpisodeModel episode, string postingId)
        {
            var totalContHoursPerDay = 0;
            if (!string.IsNullOrWhiteSpace(postingId))
            {
                totalContHoursPerDay = episode.NonEffectiveTimeSheets?.Where(e => e.PostingId == postingId).Sum(x => x.ContractedTime) ?? 0;
            }
            else
            {
                totalContHoursPerDay = episode.NonEffectiveTimeSheets?.Sum(x => x.ContractedTime) ?? 0;
            }

            // This branch is also reached when there are no time sheets. The zero is shown in
            // hours for HoursOnly or for HoursAndDays without day display, and in days otherwise.
            if (totalContHoursPerDay == 0)
            {
                if (episode.Units == LeaveEntitlementUnits.HoursOnly || episode.Units == LeaveEntitlementUnits.HoursAndDays && !episode.ShouldDisplayInDays)
                {
                    episode.WorkTime = _rosterCommonMapper.FormatTimeDuration(0);
                }
                else
                {
                    episode.WorkTime = _rosterCommonMapper.FormatDayDuration(0);
                }
                return;
            }

            // Counts distinct ValidDate values among sheets with nonzero ContractedTime across all
            // sheets, whatever the posting. For example, Mon 450, Mon 0 and Tue 450 give 2.
            var workTimeInDays = episode.NonEffectiveTimeSheets?.Where(t => t.ContractedTime != 0).DistinctBy(x => x.ValidDate).Count();

            if (episode.Units == LeaveEntitlementUnits.HoursOnly)
            {
                episode.WorkTime = _rosterCommonMapper.FormatTimeDuration(totalContHoursPerDay);
                return;
            }

            // Day display converts the total using the person's default unavailability per day.
            if (episode.Units == LeaveEntitlementUnits.HoursAndDays && episode.ShouldDisplayInDays)
            {
                episode.WorkTime = _rosterCommonMapper.FormatDayDurationWithDefaultNonEffectiveTime(totalContHoursPerDay, episode.DefaultUnavailabilityHours);
                return;
            }

            if (episode.Units == LeaveEntitlementUnits.HoursAndDays && !episode.ShouldDisplayInDays)
            {
                episode.WorkTime = _rosterCommonMapper.FormatTimeDuration(totalContHoursPerDay);
                return;
            }

            // DaysOnly shows the distinct-day count, not the summed time. A Units value matched by
            // none of these checks leaves WorkTime unchanged.
            if (episode.Units == LeaveEntitlementUnits.DaysOnly)
            {
                episode.WorkTime = _rosterCommonMapper.FormatDayDuration(workTimeInDays);
            }
        }

        /// <summary>
        /// Fractional minutes are truncated. For example, 09:00–13:15 gives 255, formatted the same
        /// way as contracted time.
        /// </summary>
        private string DurationForPartialDay(DateTime startDate, DateTime endDate)
        {
            var minutesOfWork = (int)(endDate - startDate).TotalMinutes;
            return _rosterCommonMapper.FormatTimeDuration(minutesOfWork);
        }

        /// <summary>
        /// Multi-day episodes are never partial. A same-day episode is partial unless its times
        /// match both defaults exactly, so 08:00–16:00 against defaults of 08:00–16:00 is a full
        /// day.
        /// </summary>
        private bool IsPartialDayDuration(DateTime episodeStartDate, DateTime episodeEndDate, DateTime defaulStart, DateTime defaultEnd)
        {
            if (episodeStartDate.Date != episodeEndDate.Date)
            {
                return false;
            }

            if (episodeStartDate.TimeOfDay == defaulStart.TimeOfDay && episodeEndDate.TimeOfDay == defaultEnd.TimeOfDay)
            {
                return false;
            }

            return true;
        }
    }
}
