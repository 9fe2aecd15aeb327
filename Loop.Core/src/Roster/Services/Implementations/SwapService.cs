/*
 * Serves the roster's shift-swap features by turning each public call into a request on the roster
 * API client and mapping the reply into app models. Read-style queries run inside the query
 * handler's remote-query wrapper and first check IsSwapFunctionEnabled, returning null from the
 * wrapped delegate when swaps are off for the customer. Command-style calls (accept, decline,
 * cancel, create, abandon, send) skip that check, map the API reply through the command mapper and
 * hand back only the wrapper result's Data. A separate group stores, reads and clears
 * swap-candidate filter choices in the cache under a key built from the cache policy, customer id
 * and unit id.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Http;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Swaps;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using Loop.Core.RequestHandlers;
using Loop.Core.Abstractions;

namespace Loop.Core.Roster.Services.Implementations
{
    /// <summary>
    /// Holds no mutable state of its own: every field is an injected collaborator set once in the
    /// constructor, so one instance can serve concurrent calls as far as those collaborators allow.
    /// </summary>
    public class SwapService : ISwapService
    {
        private readonly IQueryHandler _queryHandler;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly IEmployeeAccessClientService _employeeAccessClientService;
        private readonly ISwapMapper _swapMapper;
        private readonly IRosterCommandMapper _rosterCommandMapper;
        private readonly IHealthRosterSettingsService _healthRosterSettingsService;
        private readonly ICachePolicyProvider _cachePolicyProvider;
        private readonly IHealthRosterReferenceDataService _healthRosterReferenceDataService;
        private readonly ICacheService _cacheService;
        private readonly ILocalizationService _localizationService;

        /// <summary>
        /// Minimum server version string handed to the version check in IsSwapFunctionEnabled;
        /// every feature-gated query depends on it, so raising it switches swaps off for customers
        /// on older servers.
        /// </summary>
        private const string MinimumEacSwapsHealthrosterVersion = "11.5.1000";

        public SwapService(
            IQueryHandler queryHandler, 
            IRosterApiClient rosterApiClient,
            IEmployeeAccessClientService employeeAccessClientService, 
            ISwapMapper swapMapper,
            IRosterCommandMapper rosterCommandMapper,
            IHealthRosterSettingsService healthRosterSettingsService,
            ICachePolicyProvider cachePolicyProvider,
            IHealthRosterReferenceDataService healthRosterReferenceDataService,
            ICacheService cacheService,
            ILocalizationService localizationService)
        {
            _queryHandler = queryHandler;
            _rosterApiClient = rosterApiClient;
            _employeeAccessClientService = employeeAccessClientService;
            _swapMapper = swapMapper;
            _rosterCommandMapper = rosterCommandMapper;
            _healthRosterSettingsService = healthRosterSettingsService;
            _cachePolicyProvider = cachePolicyProvider;
            _healthRosterReferenceDataService = healthRosterReferenceDataService;
            _cacheService = cacheService;
            _localizationService = localizationService;
        }

        /// <summary>
        /// Lists swap baskets the current user has requested, filtered by the given status strings.
        /// A null token becomes CancellationToken.None, a pattern repeated in every API call below,
        /// so callers may always pass null.
        /// </summary>
        public async Task<QueryResult<ObservableCollection<SwapBasket>>> GetRequestedSwapBaskets(Customer customer,
            List<string> swapStatuses, CancellationToken? cancellationToken)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    // The gate runs inside the wrapped delegate, so the disabled case still goes
                    // through the query handler and yields whatever it builds from a null payload.
                    if (IsSwapFunctionEnabled(customer))
                    {
                        var baskets = await _rosterApiClient.GetRequestedSwapBaskets(swapStatuses,
                            cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                        return _swapMapper.MapSwapBaskets(baskets);
                    }

                    return null;
                }).ConfigureAwait(false);
        }

        /// <summary>
        /// Loads one requested basket in full; the mapper gets no candidate id and false as its
        /// third argument, which is what separates this view from the receiving view below.
        /// </summary>
        public async Task<QueryResult<SwapBasketDetails>> GetRequestingSwapBasketDetails(Customer customer,
            int swapBasketId, CancellationToken? cancellationToken)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    if (IsSwapFunctionEnabled(customer))
                    {
                        var basket = await _rosterApiClient.GetRequestingSwapBasketDetails(swapBasketId,
                            cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                        return _swapMapper.MapSwapBasketDetails(basket, null, false);
                    }

                    return null;
                }).ConfigureAwait(false);
        }

        /// <summary>
        /// Mirror of GetRequestedSwapBaskets for baskets sent to the user by others, using the
        /// received-baskets endpoint and the same list mapper.
        /// </summary>
        public async Task<QueryResult<ObservableCollection<SwapBasket>>> GetReceivedSwapBaskets(Customer customer,
            List<string> swapStatuses,
            CancellationToken? cancellationToken)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    if (IsSwapFunctionEnabled(customer))
                    {
                        var baskets = await _rosterApiClient
                            .GetReceivedSwapBaskets(swapStatuses, cancellationToken ?? CancellationToken.None)
                            .ConfigureAwait(false);
                        return _swapMapper.MapSwapBaskets(baskets);
                    }

                    return null;
                }).ConfigureAwait(false);
        }

        /// <summary>
        /// Same flow as GetRequestingSwapBasketDetails, but the mapper's third argument is true,
        /// the only difference in how a received basket is mapped.
        /// </summary>
        public async Task<QueryResult<SwapBasketDetails>> GetReceivingSwapBasketDetails(Customer customer,
            int swapBasketId, CancellationToken? cancellationToken)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    if (IsSwapFunctionEnabled(customer))
                    {
                        var basket = await _rosterApiClient
                            .GetReceivingSwapBasketDetails(swapBasketId, cancellationToken ?? CancellationToken.None)
                            .ConfigureAwait(false);
                        return _swapMapper.MapSwapBasketDetails(basket, null, true);
                    }

                    return null;
                }).ConfigureAwait(false);
        }

        /// <summary>
        /// Gate shared by all feature-checked queries. The null-conditional chain yields null when
        /// customer, AppFeatures or CanSwapSwaps is missing, and null == false is false, so only an
        /// explicit IsEnabled of false short-circuits; a missing flag falls through to the server
        /// version check.
        /// </summary>
        public bool IsSwapFunctionEnabled(Customer customer)
        {
            if (customer?.AppFeatures?.CanSwapSwaps?.IsEnabled == false)
            {
                return false;
            }

            // When the flag is true or absent, the answer comes entirely from the employee-access
            // version comparison against the constant minimum.
            return _employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacSwapsHealthrosterVersion);
        }

        /// <summary>
        /// Accepts a swap offered to the user. Both the recipient and basket lock versions are sent
        /// so the server can reject the change if either record changed since it was read; the
        /// optional note is passed through unchanged.
        /// </summary>
        public async Task<CommandResult<bool>> AcceptSwapRequest(int swapRecipientId, short swapRecipientLockVersion,
            int basketId, short basketLockVersion,
            CancellationToken? cancellationToken = null, string swapNote = null)
        {
            var result = await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    var result = await _rosterApiClient.AcceptSwapRequest(swapRecipientId, swapRecipientLockVersion,
                        cancellationToken ?? CancellationToken.None, basketId, basketLockVersion, swapNote);
                    return _rosterCommandMapper.MapCommandResult(result);
                }).ConfigureAwait(false);

            // The wrapper may itself return null, so the conditional access makes this method
            // return null rather than throw; callers must handle a null CommandResult as well as a
            // failed one.
            return result?.Data;
        }

        /// <summary>
        /// Declines a received swap; same argument order and lock-version pair as
        /// AcceptSwapRequest, differing only in the endpoint called.
        /// </summary>
        public async Task<CommandResult<bool>> DeclineSwapRequest(int swapRecipientId, short swapRecipientLockVersion,
            int basketId,
            short basketLockVersion, CancellationToken? cancellationToken = null, string swapNote = null)
        {
            var result = await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    var result = await _rosterApiClient.DeclineSwapRequest(swapRecipientId, swapRecipientLockVersion,
                        cancellationToken ?? CancellationToken.None, basketId, basketLockVersion, swapNote);
                    return _rosterCommandMapper.MapCommandResult(result);
                }).ConfigureAwait(false);

            return result?.Data;
        }

        /// <summary>
        /// Cancels the user's own request by basket only, so it needs just the basket id and its
        /// lock version rather than a recipient pair.
        /// </summary>
        public async Task<CommandResult<bool>> CancelAndDeleteSwapRequest(int swapBasketId,
            short swapBasketLockVersion, CancellationToken? cancellationToken, string swapNote = null)
        {
            var result = await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    var result = await _rosterApiClient.CancelAndDeleteSwapRequest(swapBasketId, swapBasketLockVersion,
                        cancellationToken ?? CancellationToken.None, swapNote);
                    return _rosterCommandMapper.MapCommandResult(result);
                }).ConfigureAwait(false);

            return result?.Data;
        }

        /// <summary>
        /// Withdraws from a swap on the recipient side, identified by the recipient record plus the
        /// basket, each with its own lock version.
        /// </summary>
        public async Task<CommandResult<bool>> CancelSwapRequestAsRecipient(int swapRecipientId,
            short swapRecipientLockVersion, int basketId,
            short basketLockVersion, CancellationToken? cancellationToken = null, string swapNote = null)
        {
            var result = await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    var result = await _rosterApiClient.CancelSwapRequestAsRecipient(swapRecipientId,
                        swapRecipientLockVersion, cancellationToken ?? CancellationToken.None, basketId, basketLockVersion, swapNote);
                    return _rosterCommandMapper.MapCommandResult(result);
                }).ConfigureAwait(false);

            return result?.Data;
        }

        /// <summary>
        /// Starts a new swap for one duty of one posting; the server both creates the basket and
        /// begins looking for candidates in this single call.
        /// </summary>
        public async Task<CommandResult<bool>> CreateSwapBasketAndStartSearch(int postingId, int dutyAssignmentId,
            CancellationToken? cancellationToken)
        {
            var result = await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    var result = await _rosterApiClient.CreateSwapBasketAndStartSearch(postingId, dutyAssignmentId,
                        cancellationToken ?? CancellationToken.None);
                    return _rosterCommandMapper.MapCommandResult(result);
                }).ConfigureAwait(false);

            return result?.Data;
        }

        /// <summary>
        /// Reads the candidate search state for a basket; the mapper also receives the customer's
        /// AppFeatures, so the summary shown can vary with the customer's enabled features.
        /// </summary>
        public async Task<QueryResult<SwapCandidatesSearchSummary>> GetSwapCandidatesSearchSummary(int swapBasketId,
            Customer customer, CancellationToken? cancellationToken)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    if (IsSwapFunctionEnabled(customer))
                    {
                        var summary = await _rosterApiClient.SwapCandidatesSearchSummaryData(swapBasketId,
                            cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                        return _swapMapper.MapSwapCandidatesSearchSummary(summary, customer.AppFeatures);
                    }

                    return null;
                }).ConfigureAwait(false);
        }

        /// <summary>
        /// Gives up a basket the user owns, guarded by the basket lock version like the other
        /// basket commands.
        /// </summary>
        public async Task<CommandResult<bool>> AbandonSwapBasket(int swapBasketId, short swapBasketLockVersion, CancellationToken? cancellationToken)
        {
            var result = await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    var result = await _rosterApiClient.AbandonSwapBasket(swapBasketId, swapBasketLockVersion, cancellationToken ?? CancellationToken.None);
                    return _rosterCommandMapper.MapCommandResult(result);
                }).ConfigureAwait(false);

            return result?.Data;
        }

        /// <summary>
        /// Loads basket details from a candidate's point of view; the candidate id is forwarded to
        /// the mapper as its second argument, unlike the requesting and receiving views that pass
        /// null.
        /// </summary>
        public async Task<QueryResult<SwapBasketDetails>> GetCandidateSwapBasketDetails(Customer customer,
            int swapCandidateId, CancellationToken? cancellationToken)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    if (IsSwapFunctionEnabled(customer))
                    {
                        var basket = await _rosterApiClient.GetCandidateSwapBasketDetails(swapCandidateId,
                            cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                        return _swapMapper.MapSwapBasketDetails(basket, swapCandidateId, false);
                    }

                    return null;
                }).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends a request to a chosen candidate through the API's RequestMatchedSwap endpoint; the
        /// public name differs from the endpoint name but the arguments pass straight through.
        /// </summary>
        public async Task<CommandResult<bool>> SendSwapRequest(int swapBasketId, int swapCandidateId,
            short swapBasketLockVersion, CancellationToken? cancellationToken, string note = null)
        {
            var result = await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    var result = await _rosterApiClient.RequestMatchedSwap(swapBasketId, swapCandidateId, swapBasketLockVersion,
                        cancellationToken ?? CancellationToken.None, note);
                    return _rosterCommandMapper.MapCommandResult(result);
                }).ConfigureAwait(false);

            return result?.Data;
        }

        /// <summary>
        /// Returns the API's summary object as is, with no mapper step, so its shape is whatever
        /// the client produces.
        /// </summary>
        public async Task<QueryResult<SwapBasketsSummaryData>> GetSwapBasketsSummary(Customer customer,
            CancellationToken? cancellationToken)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    if (IsSwapFunctionEnabled(customer))
                    {
                        return await _rosterApiClient.GetSwapBasketsSummary(cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                    }

                    return null;
                }).ConfigureAwait(false);
        }

        /// <summary>
        /// Asks the server to assess proposing the basket to several candidates at once for a given
        /// recipient posting, then maps the assessments into app models.
        /// </summary>
        public async Task<QueryResult<ProposedSwapAssessments>> GetAssessProposedSwap(Customer customer,
            int swapBasketID, List<int> swapCandidateIds, int recipientPostingId, CancellationToken? cancellationToken)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    if (IsSwapFunctionEnabled(customer))
                    {
                        var assessments = await _rosterApiClient.GetAssessProposedSwap(swapBasketID, swapCandidateIds,
                            recipientPostingId,
                            cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                        return _swapMapper.MapProposedSwapAssessments(assessments);
                    }

                    return null;
                }).ConfigureAwait(false);
        }

        /// <summary>
        /// Decides eligibility from the calendar day's own list rather than from the item passed
        /// in: it finds the entry in that day's assigned duties that compares equal with == and
        /// reads its IsSwapEligible. A missing day, missing roster items, missing duty list or no
        /// match all give false.
        /// </summary>
        public bool IsDutySwapsEligible(IRosterItem selectedDutyAssignment)
        {
            return (selectedDutyAssignment.CalendarDay?.PersonalRosterItems?.AssignedDuties?.FirstOrDefault(duty =>
                duty == selectedDutyAssignment))?.IsSwapEligible ?? false;
        }

        /// <summary>
        /// Fetches the filter options for choosing swap candidates within a unit over the from–to
        /// range and maps them into filter details.
        /// </summary>
        public async Task<QueryResult<FilterDetails>> SwapCandidateFilters(Customer customer, int unitId, DateTime from, DateTime to, CancellationToken? cancellationToken)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    if (IsSwapFunctionEnabled(customer))
                    {
                        var filters = await _rosterApiClient.GetSwapCandidateFilters(unitId, from, to, cancellationToken ?? CancellationToken.None)
                        .ConfigureAwait(false);
                        return _swapMapper.MapSwapFilterDetails(filters);
                    }
                    return null;
                }).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the unit's swap date configuration as seen from DateTime.Today, the device's local
        /// date at call time, so the result can change when a call crosses midnight.
        /// </summary>
        public async Task<QueryResult<OrgUnitSwapsConfiguration>> OrgUnitSwapDates(Customer customer, int unitId, CancellationToken? cancellationToken)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(async () =>
                {
                    if (IsSwapFunctionEnabled(customer))
                    {
                        var dates = await _rosterApiClient
                            .GetOrgUnitSwapDates(unitId, DateTime.Today, cancellationToken ?? CancellationToken.None)
                            .ConfigureAwait(false);
                            return _swapMapper.MapOrgUnitSwapDates(dates);
                    }
                    return null;
                }).ConfigureAwait(false);
        }

        /// <summary>
        /// Stores the chosen filters for one customer and unit with the expiry from the cache
        /// policy. A null dictionary is ignored, leaving any earlier saved value in place; an empty
        /// one is stored.
        /// </summary>
        public async Task SaveFilterSettingsAsync(Customer customer, int unitId, IDictionary<SwapCandidateDutiesFilterSettingType, KeyValue> savedFilters)
        {
            if(savedFilters != null)
            {
                var settings = _cachePolicyProvider.SwapCandidateDutiesFilterSettings();
                // Key layout must match the one in GetFilterSettingsAsync and
                // ClearFilterSettingsAsync exactly; for a policy key of Filters, customer 7 and
                // unit 42 it becomes Filters_7_42.
                var key = $"{settings.Key}_{customer.Id}_{unitId}";
                await _cacheService.AddAsync(key, savedFilters, settings.ExpirationTimeSpan);
            }
        }

        /// <summary>
        /// Reads back the filters saved for this customer and unit; the key is built the same way
        /// as in SaveFilterSettingsAsync.
        /// </summary>
        public async Task<IDictionary<SwapCandidateDutiesFilterSettingType, KeyValue>> GetFilterSettingsAsync(Customer customer, int unitId)
        {
            var settings = _cachePolicyProvider.SwapCandidateDutiesFilterSettings();
            var key = $"{settings.Key}_{customer.Id}_{unitId}";
            
            var results = await _cacheService.GetAsync<IDictionary<SwapCandidateDutiesFilterSettingType, KeyValue>>(key);
            // A cache miss or expired entry yields a fresh empty dictionary, so callers never
            // receive null and can treat missing settings as no filters.
            return results ?? new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>();
        }

        /// <summary>
        /// Empties the cache entry for this customer and unit, after which GetFilterSettingsAsync
        /// returns an empty dictionary.
        /// </summary>
        public async Task ClearFilterSettingsAsync(Customer customer, int unitId)
        {
            var settings = _cachePolicyProvider.SwapCandidateDutiesFilterSettings();
            var key = $"{settings.Key}_{customer.Id}_{unitId}";

            await _cacheService.EmptyAsync(key);
        }

        /// <summary>
        /// Builds a new collection on each call, so callers can change it freely without affecting
        /// later calls.
        /// </summary>
        public ObservableCollection<SwapCandidateDutiesSetting> DefaultSettings(Customer customer, CancellationToken? cancellationToken = default)
        {
            // Five filter types in a fixed order: team, grade, grade type, shift type, location.
            // Each entry gets the localization service, and the list order is the order callers
            // receive.
            var settings = new ObservableCollection<SwapCandidateDutiesSetting>
            {
                new SwapCandidateDutiesSetting(SwapCandidateDutiesFilterSettingType.Team, _localizationService),
                new SwapCandidateDutiesSetting(SwapCandidateDutiesFilterSettingType.Grade, _localizationService),
                new SwapCandidateDutiesSetting(SwapCandidateDutiesFilterSettingType.GradeType, _localizationService),
                new SwapCandidateDutiesSetting(SwapCandidateDutiesFilterSettingType.ShiftType, _localizationService),
                new SwapCandidateDutiesSetting(SwapCandidateDutiesFilterSettingType.Location, _localizationService)
            };

            return settings;
        }
    }
}
