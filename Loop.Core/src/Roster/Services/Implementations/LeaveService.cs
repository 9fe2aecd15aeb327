/*
 * Fetches a customer's leave entitlements, entitlement details, leave episodes and annual leave
 * allocation from the roster API client, and turns each response into a model through a mapper. It
 * also builds view models such as ring charts, episode counts and selectable years. Remote reads
 * run inside the query handler's HandleRemoteQueryAsync and remote writes inside the command
 * handler's HandleRemoteCommandAsync. Health roster settings are loaded through the settings
 * service when the caller has not passed them, and then handed to the mappers.
 * GetEpisodeDetailsAsync sets an episode's DetailsLoaded flag, and GetEpisodeRuleBreakagesAsync
 * checks that flag, so an episode whose details are loaded is not fetched again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Utilities;
using Loop.Core;
using Loop.Core.Abstractions;

namespace Loop.Core.Roster.Services.Implementations
{
    public class LeaveService : ILeaveService
    {
        /// <summary>
        /// Minimum version passed to CheckMinimumHealthRosterVersion in
        /// GetEntitlementDetailsFromClient. Customers that pass the check use the direct
        /// GetEntitlementDetails call; all others use the OData variant.
        /// </summary>
        private const string MinimumEacGetEntitlementHealthrosterVersion = "11.3.3032.10";
        
        private readonly Loop.Core.RequestHandlers.IQueryHandler _queryHandler;
        private readonly Loop.Core.RequestHandlers.ICommandHandler _commandHandler;
        private readonly Loop.Core.Http.IRosterApiClient _rosterApiClient;
        private readonly Loop.Core.Abstractions.ILocalizationService _localizationService;
        /// <summary>
        /// This field and _entitlementEpisodeMapper have the same interface type but come from
        /// separate constructor arguments. This one is used only for MapNonEffectiveDetails in
        /// GetEpisodeDetailsAsync.
        /// </summary>
        private readonly Loop.Core.Roster.Mappers.ILeaveEntitlementEpisodeMapper _leaveEntitlementEpisodeMapper;
        private readonly IHealthRosterSettingsService _healthRosterSettingsService;
        private readonly Loop.Core.Roster.Mappers.ILeaveMapper _leaveMapper;
        private readonly Loop.Core.Roster.Mappers.ILeaveEntitlementMapper _entitlementMapper;
        /// <summary>
        /// Used for MapEntitlementEpisodes and MapEpisodeRuleBreakages.
        /// </summary>
        private readonly Loop.Core.Roster.Mappers.ILeaveEntitlementEpisodeMapper _entitlementEpisodeMapper;
        private readonly Loop.Core.Roster.Mappers.IDutyMapper _dutyMapper;
        private readonly Loop.Core.Roster.Mappers.IRosterCommandMapper _rosterCommandMapper;
        private readonly Loop.Core.Abstractions.IDateTimeService _dateTimeService;
        private readonly IEmployeeAccessClientService _employeeAccessClientService;

        public LeaveService(Loop.Core.RequestHandlers.IQueryHandler queryHandler,
            Loop.Core.RequestHandlers.ICommandHandler commandHandler,
            Loop.Core.Http.IRosterApiClient rosterApiClient,
            Loop.Core.Abstractions.ILocalizationService localizationService,
            Loop.Core.Roster.Mappers.ILeaveEntitlementEpisodeMapper leaveEntitlementEpisodeMapper,
            IHealthRosterSettingsService healthRosterSettingsService,
            Loop.Core.Roster.Mappers.ILeaveMapper leaveMapper,
            Loop.Core.Roster.Mappers.ILeaveEntitlementMapper entitlementMapper,
            Loop.Core.Roster.Mappers.ILeaveEntitlementEpisodeMapper entitlementEpisodeMapper,
            Loop.Core.Roster.Mappers.IDutyMapper dutyMapper,
            Loop.Core.Roster.Mappers.IRosterCommandMapper rosterCommandMapper,
            Loop.Core.Abstractions.IDateTimeService dateTimeService,
            IEmployeeAccessClientService employeeAccessClientService)
        {
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
            _rosterApiClient = rosterApiClient;
            _localizationService = localizationService;
            _leaveEntitlementEpisodeMapper = leaveEntitlementEpisodeMapper;
            _healthRosterSettingsService = healthRosterSettingsService;
            _leaveMapper = leaveMapper;
            _entitlementMapper = entitlementMapper;
            _entitlementEpisodeMapper = entitlementEpisodeMapper;
            _dutyMapper = dutyMapper;
            _rosterCommandMapper = rosterCommandMapper;
            _dateTimeService = dateTimeService;
            _employeeAccessClientService = employeeAccessClientService;
        }

        /// <summary>
        /// True only when every condition holds: the entitlement is non-null, its basis is
        /// Allocated, it is not a fake entitlement, and its start and end dates pass
        /// DateTimeHelpers.IsYear. A null entitlement gives false because of short-circuit
        /// evaluation.
        /// </summary>
        public bool CanViewLeavePerQuarter(LeaveEntitlementModel entitlement)
        {
            return entitlement != null
                   && entitlement.Basis == LeaveEntitlementBasis.Allocated
                   && !entitlement.IsFakeEntitlement
                   && DateTimeHelpers.IsYear(entitlement.StartDate, entitlement.EndDate);
        }

        public bool CanViewEntitlementBreakdown(LeaveEntitlementModel entitlement)
        {
            // A null entitlement makes the null-conditional expression null, and null does not
            // equal false, so the method returns false. Only a real, non-fake entitlement returns
            // true.
            return entitlement?.IsFakeEntitlement == false;
        }

        public RosterYearModel GetCurrentFinancialYear()
        {
            // Built from local DateTime.Now; how that instant maps to a financial year is decided
            // by RosterYearModel.
            return new RosterYearModel(DateTime.Now);
        }

        public IEnumerable<RosterYearModel> GetValidYearsForLeavePeriods()
        {
            // The clock is read once so all six years are offset from the same instant. If the
            // current year is N, the list holds N-3 through N+2 in ascending order.
            var dateTime = DateTime.Now;
            return new List<RosterYearModel>
            {
                new RosterYearModel(dateTime.AddYears(-3)),
                new RosterYearModel(dateTime.AddYears(-2)),
                new RosterYearModel(dateTime.AddYears(-1)),
                new RosterYearModel(dateTime),
                new RosterYearModel(dateTime.AddYears(1)),
                new RosterYearModel(dateTime.AddYears(2)),
            };
        }

        /// <summary>
        /// Drops inactive entitlements, then orders person entitlements first, posting entitlements
        /// next, then by start date and finally by type name. A null input gives an empty list. The
        /// models are changed in place: exactly one more item is marked IsSelected, and any
        /// existing IsSelected flags are left as they are.
        /// </summary>
        public List<LeaveEntitlementModel> GetSortedEntitlements(IEnumerable<LeaveEntitlementModel> entitlements)
        {
            var filteredAndSortedEntitlements = entitlements?
                                          .Where(x => x.IsActive)
                                          .OrderByDescending(x => x.IsPersonEntitlement)
                                          .ThenByDescending(x => x.IsPostingEntitlement)
                                          .ThenBy(x => x.StartDate)
                                          .ThenBy(x => x.EntitlementTypeName)
                                          .ToList()
                                   ?? new List<LeaveEntitlementModel>();

            // The first selected item in sort order decides the selection. Because that item is in
            // the list, the ID lookup returns either the item itself or an earlier item that
            // shares its EntitlementId.
            var selectedEntitlement = filteredAndSortedEntitlements.FirstOrDefault(x => x.IsSelected);
            var entitlement = selectedEntitlement != null
                ? filteredAndSortedEntitlements.FirstOrDefault(e => e.EntitlementId == selectedEntitlement.EntitlementId)
                : filteredAndSortedEntitlements.FirstOrDefault();
            if (entitlement != null)
            {
                entitlement.IsSelected = true;
            }

            return filteredAndSortedEntitlements;
        }

        public async Task<Loop.Core.RequestHandlers.QueryResult<IEnumerable<LeaveEntitlementModel>>> GetEntitlementPeriodsForReasonGroupAsync(Customer customer, DateTime date, NonEffectiveReasonGroup reasonGroup, HealthRosterSettings healthRosterSettings, bool? isDays, CancellationToken? cancellationToken = null)
        {
            // A null isDays falls back to the ViewAnnualLeaveInDays feature flag. If AppFeatures
            // is null, the null-conditional chain yields null, which is not true, so isDays
            // becomes false.
            isDays ??= customer.AppFeatures?.ViewAnnualLeaveInDays.IsEnabled == true;

            // Settings are fetched only when the caller passed none. If the fetch returns null or
            // a result without data, the mapper receives null settings.
            if (healthRosterSettings == null)
            {
                var healthRosterSettingsResult = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(customer, false, cancellationToken).ConfigureAwait(false);
                healthRosterSettings = healthRosterSettingsResult?.Data;
            }
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                // Only the calendar year of the date is sent. The reason group enum goes to the
                // API as its integer value.
                var year = date.Year;
                var response = await _rosterApiClient.GetLeaveEntitlementPeriods(year, (int) reasonGroup,
                    isDays.Value,
                    cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                // If the response or its actual result is null, the mapper receives null periods.
                return _entitlementMapper.MapEntitlementPeriods(customer, reasonGroup, response?.GetActualResult()?.Periods, healthRosterSettings);
            }).ConfigureAwait(false);
        }

        public async Task<Loop.Core.RequestHandlers.QueryResult<LeaveEntitlementDetailsModel>> GetEntitlementDetailsAsync(Customer customer, LeaveEntitlementModel entitlement, bool? isDays = null, CancellationToken? cancellationToken = null)
        {
            // Same fallback as in GetEntitlementPeriodsForReasonGroupAsync: with no explicit
            // isDays, the ViewAnnualLeaveInDays flag decides, and a missing AppFeatures means
            // hours.
            isDays ??= customer.AppFeatures?.ViewAnnualLeaveInDays.IsEnabled == true;
            var healthRosterSettings = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(customer, false, cancellationToken).ConfigureAwait(false);

            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var to = entitlement.EndDate.Date;
                // An entitlement ending on DateTime.MaxValue's date is treated as open-ended. Its
                // end is moved one day earlier before it is sent as the range end; any other end
                // date is sent unchanged.
                if (to.Date == DateTime.MaxValue.Date)
                {
                    to = entitlement.EndDate.AddDays(-1);
                }

                // The ID is stored as a string. A value that does not parse leaves entitlementId
                // at 0, and the request is still made with 0.
                int.TryParse(entitlement.EntitlementId, out var entitlementId);
                var response = await GetEntitlementDetailsFromClient(customer, entitlement, entitlementId, isDays.Value, to.Date, healthRosterSettings?.Data, cancellationToken).ConfigureAwait(false);

                return _entitlementMapper.MapEntitlementDetails(response, entitlement, healthRosterSettings?.Data);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Picks the endpoint by HealthRoster version. The direct call already returns an
        /// EntitlementDetailsDto. The OData response is unwrapped with GetActualResult and
        /// converted with InitialiseEntitlementDetailsDto, and a null response or null result
        /// becomes null. Both calls get the start date without its time part and the caller's end
        /// date.
        /// </summary>
        private async Task<EntitlementDetailsDto> GetEntitlementDetailsFromClient(Customer customer, LeaveEntitlementModel entitlement, int entitlementId, bool isDays, DateTime to, HealthRosterSettings healthRosterSettings, CancellationToken? cancellationToken)
        {
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacGetEntitlementHealthrosterVersion))
            {
                return await _rosterApiClient.GetEntitlementDetails(entitlementId, isDays,
                    entitlement.StartDate.Date, to,
                    cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
            }

            var ent = await _rosterApiClient.GetEntitlementDetailsOData(entitlementId, isDays,
                entitlement.StartDate.Date, to,
                cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
            return ent?.GetActualResult()?.InitialiseEntitlementDetailsDto();
        }

        public LeaveEntitlementChartModel GetLeaveEntitlementChartModel(LeaveEntitlementModel entitlement)
        {
            // Any TimeUnit other than Days is labelled as hours, for both the long and the short
            // label.
            var timeUnit = entitlement.TimeUnit == TimeUnit.Days ? _localizationService.Translate("Days") : _localizationService.Translate("Hours");
            var chartModel = new LeaveEntitlementChartModel
            {
                StartEndDate = entitlement.StartEndDate,
                IsPersonEntitlement = entitlement.IsPersonEntitlement,
                IsPostingEntitlement = entitlement.IsPostingEntitlement,
                Coverage = entitlement.Coverage,
                TimeUnitShort = entitlement.TimeUnit == TimeUnit.Days
                    ? _localizationService.Translate("DaysAbbreviation")
                    : _localizationService.Translate("HoursAbbreviation"),
                TimeUnitLong = timeUnit,
                Name = entitlement.EntitlementTypeName,
                HasEndTimeNote = entitlement.Basis != LeaveEntitlementBasis.EarnedBalance && entitlement.EndDate.Date < DateTime.MaxValue.Date && !entitlement.EndDateWasMaxOrDefault,
                EndTimeNote = entitlement.DaysOrHoursUntilEnd > 0
                    ? string.Format(_localizationService.Translate("EntitlementEndsIn"), _dateTimeService.DateEndsInFormattedString(DateTime.Today, entitlement.EndDate, false)) ?? ""
                    : _localizationService.Translate("EntitlementEnded")
            };
            chartModel.Requested = entitlement.Requested;
            // Approved is filled from entitlement.Planned, so Approved and Planned carry the same
            // figure.
            chartModel.Approved = entitlement.Planned;
            chartModel.Taken = entitlement.Taken;
            chartModel.Planned = entitlement.Planned;
            chartModel.Remaining = entitlement.Remaining;
            chartModel.Total = entitlement.Total;

            // Ring segments come in a fixed order: requested, planned, taken, remaining. Negative
            // amounts are clamped to 0 for the ring only. For example, a Remaining of -2.5 draws
            // an empty segment while chartModel.Remaining keeps -2.5.
            chartModel.ChartModel = new RingChartModel
            {
                Values = new List<double>()
                {
                    entitlement.Requested < 0 ? 0 : entitlement.Requested,
                    entitlement.Planned < 0 ? 0 : entitlement.Planned,
                    entitlement.Taken < 0 ? 0 : entitlement.Taken,
                    entitlement.Remaining < 0 ? 0 : entitlement.Remaining,
                },
                Break = 2
            };

            // Remaining is hidden for fake entitlements and for earned-balance entitlements. Taken
            // is hidden only for earned balance, and the total is never shown.
            chartModel.RemainingVisible = !entitlement.IsFakeEntitlement
                && entitlement.Basis != LeaveEntitlementBasis.EarnedBalance;
            chartModel.TakenVisible = entitlement.Basis != LeaveEntitlementBasis.EarnedBalance;
            chartModel.TotalVisible = false;
            chartModel.StartDate = entitlement.StartDate;
            chartModel.EndDate = entitlement.EndDate;

            return chartModel;
        }

        public async Task<Loop.Core.RequestHandlers.QueryResult<IEnumerable<LeaveEntitlementEpisodeModel>>> GetEpisodesForEntitlementPeriodAsync(Customer customer, LeaveEntitlementModel entitlement, CancellationToken? cancellationToken = null)
        {
            // A null entitlement returns a FromResult of null without any remote call or settings
            // lookup.
            if (entitlement == null)
            {
                return _queryHandler.FromResult<IEnumerable<LeaveEntitlementEpisodeModel>>(null);
            }

            // An ID that does not parse becomes 0 and is still sent to the API.
            int.TryParse(entitlement.EntitlementId, out var entitlementId);
            var healthRosterSettings = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(customer, false, cancellationToken).ConfigureAwait(false);
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                // Episodes are requested for the entitlement's reason group, as an int, and for
                // its date range without time parts. The mapper also gets the default minutes per
                // day, the units, the customer's app features and the settings, which may be null.
                var response = await _rosterApiClient.GetLeaveEpisodes(entitlementId, (int)entitlement.ReasonGroup, entitlement.StartDate.Date, entitlement.EndDate.Date,
                    cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                return _entitlementEpisodeMapper.MapEntitlementEpisodes(response?.GetActualResult()?.NonEffectives, entitlement.DefaultPersonNonEffectiveMinsPerDay, entitlement.Units, customer.AppFeatures, healthRosterSettings?.Data);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Counts the episodes with each of the three statuses; a null list gives zero for all of
        /// them. ExtendSummary is called in the order requested, approved, cancelled. The cancelled
        /// count is labelled with the lower-cased "Rejected" translation.
        /// </summary>
        public LeaveEntitlementEpisodesStatistics GetEpisodesStatistics(List<LeaveEntitlementEpisodeModel> episodes)
        {
            var episodesStatistics = new LeaveEntitlementEpisodesStatistics
            {
                Approved = episodes?.Where(x => x.NonEffectiveStatus == NonEffectiveStatus.Approved).Count() ?? 0,
                Requested = episodes?.Where(x => x.NonEffectiveStatus == NonEffectiveStatus.Requested).Count() ?? 0,
                Cancelled = episodes?.Where(x => x.NonEffectiveStatus == NonEffectiveStatus.Cancelled).Count() ?? 0
            };
            episodesStatistics.ExtendSummary(episodesStatistics.Requested, _localizationService.Translate("Requested")?.ToLower());
            episodesStatistics.ExtendSummary(episodesStatistics.Approved, _localizationService.Translate("Approved")?.ToLower());
            episodesStatistics.ExtendSummary(episodesStatistics.Cancelled, _localizationService.Translate("Rejected")?.ToLower());
            return episodesStatistics;
        }

        public async Task<Loop.Core.RequestHandlers.QueryResult<LeaveEntitlementEpisodeModel>> GetEpisodeRuleBreakagesAsync(Customer customer, LeaveEntitlementEpisodeModel episode, CancellationToken? cancellationToken = null)
        {
            // Episodes already completed by GetEpisodeDetailsAsync are returned as they are, with
            // no remote call. The episode must not be null here.
            if (episode.DetailsLoaded)
            {
                return _queryHandler.FromResult(episode);
            }

            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                // A period ID that does not parse makes the request with 0.
                int.TryParse(episode.PersonNonEffectivePeriodId, out var personNonEffectiveId);
                var response = await _rosterApiClient.GetNonEffectiveRuleBreakages(personNonEffectiveId, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                return _entitlementEpisodeMapper.MapEpisodeRuleBreakages(response?.GetActualResult()?.RuleBreakages, episode);
            }).ConfigureAwait(false);
        }

        public async Task<Loop.Core.RequestHandlers.QueryResult<LeaveEntitlementEpisodeModel>> GetEpisodeDetailsAsync(Customer customer, LeaveEntitlementEpisodeModel episode, string postingId, CancellationToken? cancellationToken = null)
        {
            // A null episode returns null itself, not a wrapped result, so callers must check for
            // null before reading the result.
            if (episode == null)
            {
                return null;
            }
            
            // The ID is parsed and then turned back into a string for the request, so an
            // unparseable ID is sent as "0".
            int.TryParse(episode.PersonNonEffectivePeriodId, out var nonEffectiveId);
            // The details query starts here and runs at the same time as the rule breakage query;
            // neither waits for the other until Task.WhenAll.
            var nonEffectiveDetailsTask = _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var response = await _rosterApiClient.GetNonEffectiveDetails(nonEffectiveId.ToString(), cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

                return _dutyMapper.MapNonEffectiveDetails(response?.GetActualResult());
            });
            // If DetailsLoaded is already true, this task completes at once with the episode,
            // while the details query above still runs.
            var ruleBreakagesTask = GetEpisodeRuleBreakagesAsync(customer, episode, cancellationToken);

            await Task.WhenAll(nonEffectiveDetailsTask, ruleBreakagesTask).ConfigureAwait(false);

            // Both tasks have already finished after WhenAll, so these awaits only read their
            // results.
            var nonEffective = await nonEffectiveDetailsTask.ConfigureAwait(false);
            var ruleBreakages = await ruleBreakagesTask.ConfigureAwait(false);

            // Details are applied, and DetailsLoaded is set, only when both queries succeeded and
            // returned data. Otherwise the episode comes back unchanged through FromResult, and a
            // caller can see from DetailsLoaded whether the details were applied.
            if (nonEffective?.IsSuccess == true && nonEffective.Data != null && ruleBreakages?.IsSuccess == true && ruleBreakages.Data != null)
            {
                episode.DetailsLoaded = true;
                _leaveEntitlementEpisodeMapper.MapNonEffectiveDetails(episode, nonEffective.Data, postingId);
            }

            return _queryHandler.FromResult(episode);
        }

        public async Task<Loop.Core.RequestHandlers.QueryResult<AnnualLeaveAllocationForPeriod>> GetAnnualLeaveAllocationForPeriodAsync(Customer customer, DateTime startDate, DateTime endDate, LeaveEntitlementModel entitlement,
                HealthRosterSettings healthRosterSettings = null, CancellationToken? cancellationToken = null)
        {
            // Dates are sent without their time parts. An entitlement ID that does not parse is
            // sent as 0.
            var result = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                int.TryParse(entitlement.EntitlementId, out var entitlementId);
                var response = await _rosterApiClient.GetAnnualLeaveAllocation(entitlementId, startDate.Date, endDate.Date, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                return _leaveMapper.MapAnnualLeaveAllocation(response?.GetActualResult());
            }).ConfigureAwait(false);

            // Settings are looked up only after a successful allocation result with data, so a
            // failed query makes no settings call.
            if (result?.IsSuccess == true && result.Data != null)
            {
                if (healthRosterSettings == null)
                {
                    var healthRosterSettingsResult = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(customer, false, cancellationToken).ConfigureAwait(false);
                    healthRosterSettings = healthRosterSettingsResult?.Data;
                }

                // The summaries are copied into a list and assigned back below. That way the
                // limits set in the loop stay on the objects kept in the result, even when the
                // original sequence is lazy. Null summaries become an empty list.
                var summaries = (result.Data?.AnnualLeaveWeekSummaries?.ToList()) ?? new List<AnnualLeaveWeekSummary>();

                foreach (var v in summaries)
                {
                    // Each limit that is missing, or whose settings are missing, becomes 0. Every
                    // week gets the same four thresholds.
                    v.LowerYellowLimit = healthRosterSettings?.RosterAnalyserALLowerLimitPercentageYellow?.SettingDoubleValue ?? 0;
                    v.UpperYellowLimit = healthRosterSettings?.RosterAnalyserALUpperLimitPercentageYellow?.SettingDoubleValue ?? 0;
                    v.LowerRedLimit = healthRosterSettings?.RosterAnalyserALLowerLimitPercentageRed?.SettingDoubleValue ?? 0;
                    v.UpperRedLimit = healthRosterSettings?.RosterAnalyserALUpperLimitPercentageRed?.SettingDoubleValue ?? 0;
                }

                result.Data.AnnualLeaveWeekSummaries = summaries;
            }

            return result;
        }

        /// <summary>
        /// Maps the ID to a remove command, sends it, and maps the response to a CommandResult. The
        /// method returns the handler result's Data, which is that mapped CommandResult, or null
        /// when the handler returns null.
        /// </summary>
        public async Task<Loop.Core.RequestHandlers.CommandResult<bool>> RemoveEpisodeAsync(Customer customer, string nonEffectiveId, CancellationToken? cancellationToken = null)
        {
            var result = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var remoteCommandDto = _leaveMapper.MapRemoveNonEffectiveCommand(nonEffectiveId);
                var response = await _rosterApiClient.RemoveNonEffective(remoteCommandDto, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);
            return result?.Data;
        }

        /// <summary>
        /// Works like RemoveEpisodeAsync but builds and sends a cancel command. It also returns the
        /// inner CommandResult, or null when the handler result is null.
        /// </summary>
        public async Task<Loop.Core.RequestHandlers.CommandResult<bool>> CancelEpisodeAsync(Customer customer, string nonEffectiveId, CancellationToken? cancellationToken = null)
        {
            var result = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var remoteCommandDto = _leaveMapper.MapCancelNonEffectiveCommand(nonEffectiveId);
                var response = await _rosterApiClient.CancelNonEffective(remoteCommandDto, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);
            return result?.Data;
        }

        /// <summary>
        /// Three entries in a fixed order: Other, Parenting, Sickness. Each is labelled by
        /// translating the enum member's name as the localization key.
        /// </summary>
        public IEnumerable<OtherLeaveTypeModel> GetOtherLeaveTypes()
        {
            return new List<OtherLeaveTypeModel>()
            {
                new OtherLeaveTypeModel(_localizationService.Translate(LeaveType.Other.ToString())),
                new OtherLeaveTypeModel(_localizationService.Translate(LeaveType.Parenting.ToString())),
                new OtherLeaveTypeModel(_localizationService.Translate(LeaveType.Sickness.ToString()))
            };
        }
    }
}
