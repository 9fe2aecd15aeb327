/*
 * Fetches roster reference data (standard shifts, org units, grades, grade types, duty cancel
 * reasons and feature toggles) from the roster API client and maps the DTOs into app models
 * through the reference data mapper. Each fetch runs inside the query handler. Shift and org unit
 * lookups use HandleRemoteQueryAsync with no cache policy. List and toggle lookups use HandleAsync
 * with a cache policy from the provider and a data source chosen by the refresh flag. The two
 * clear methods empty entries by the same keys the matching getters pass.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Grades;
using Loop.Core.Roster.Models.HealthRoster;

namespace Loop.Core.Roster.Services.Implementations {
    public class HealthRosterReferenceDataService : IHealthRosterReferenceDataService {
        private readonly IQueryHandler _queryHandler;
        /// <summary>
        /// Supplies the cache policy, a key with an expiration, for each cached query; the clear
        /// methods read only its Key.
        /// </summary>
        private readonly ICachePolicyProvider _cacheRequestProvider;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly IHealthRosterReferenceDataMapper _healthRosterReferenceDataMapper;
        private readonly ICacheService _cacheService;

        public HealthRosterReferenceDataService(IQueryHandler queryHandler,
            ICachePolicyProvider cacheRequestProvider,
            IRosterApiClient rosterApiClient,
            IHealthRosterReferenceDataMapper healthRosterReferenceDataMapper,
            ICacheService cacheService) {

            _queryHandler = queryHandler;
            _cacheRequestProvider = cacheRequestProvider;
            _rosterApiClient = rosterApiClient;
            _healthRosterReferenceDataMapper = healthRosterReferenceDataMapper;
            _cacheService = cacheService;
        }

        /// <summary>
        /// Runs through HandleRemoteQueryAsync with no cache policy, unlike the list and toggle
        /// getters below.
        /// </summary>
        public async Task<QueryResult<HealthRosterStandardShift>> GetStandardShiftByIdAsync(Customer customer,
            string shiftId,
            CancellationToken? cancellationToken = default) {

            return await _queryHandler.HandleRemoteQueryAsync(async () => {
                // A null token turns into default(CancellationToken), which can never be
                // cancelled, so the request then runs without cancellation.
                var healthRosterStandardShiftDto = await _rosterApiClient.GetStandardShiftByIdAsync(shiftId,
                    cancellationToken.GetValueOrDefault()).ConfigureAwait(false);

                return _healthRosterReferenceDataMapper.MapStandardShift(healthRosterStandardShiftDto);
            }).ConfigureAwait(false);
        }

        public async Task<QueryResult<HealthRosterOrgUnit>> GetOrgUnitByIdAsync(Customer customer,
            string unitId,
            CancellationToken? cancellationToken = default) {

            return await _queryHandler.HandleRemoteQueryAsync(async () => {
                var healthRosterOrgUnitDto = await _rosterApiClient.GetOrgUnitByIdAsync(unitId,
                    cancellationToken.GetValueOrDefault()).ConfigureAwait(false);

                return _healthRosterReferenceDataMapper.MapOrgUnit(healthRosterOrgUnitDto);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// refresh true passes DataSource.Remote and false passes DataSource.Local, always under
        /// the HealthRosterGradeTypes policy.
        /// </summary>
        public async Task<QueryResult<List<GradeType>>> GetGradeTypesAsync(Customer customer, bool refresh, CancellationToken? cancellationToken = default) {
            return await _queryHandler.HandleAsync(async () => {
                var gradeTypesDto = await _rosterApiClient.GetGradeTypesAsync(cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                // If the response is null, ?. passes null to the mapper instead of throwing here.
                return _healthRosterReferenceDataMapper.MapGradeTypes((gradeTypesDto?.value));
            }, _cacheRequestProvider.HealthRosterGradeTypes(), refresh ? DataSource.Remote : DataSource.Local).ConfigureAwait(false);
        }

        public async Task<QueryResult<List<Grade>>> GetGradesAsync(Customer customer, bool refresh, CancellationToken? cancellationToken = default) {
            return await _queryHandler.HandleAsync(async () => {
                var gradesDto = await _rosterApiClient.GetGradesAsync(cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                return _healthRosterReferenceDataMapper.MapGrades((gradesDto?.value));
            }, _cacheRequestProvider.HealthRosterGrades(), refresh ? DataSource.Remote : DataSource.Local).ConfigureAwait(false);
        }

        /// <summary>
        /// Empties the entry under the same HealthRosterGradeTypes key that GetGradeTypesAsync
        /// hands to the query handler.
        /// </summary>
        public async Task ClearCachedGradeTypesAsync() {
            await _cacheService.EmptyAsync(_cacheRequestProvider.HealthRosterGradeTypes().Key);
        }

        public async Task<QueryResult<IEnumerable<CancelDutyReason>>> GetDutyCancelReasonsAsync(Customer customer, bool refresh, CancellationToken? cancellationToken = default) {
            return await _queryHandler.HandleAsync(async () => {
                var cancelReasonsDto = await _rosterApiClient.GetCancelDutyReasonsAsync(cancellationToken: cancellationToken.GetValueOrDefault()).ConfigureAwait(false);

                return _healthRosterReferenceDataMapper.MapCancelDutyReasons(cancelReasonsDto);
            }, _cacheRequestProvider.HealthRosterCancelReasons(), refresh ? DataSource.Remote : DataSource.Local).ConfigureAwait(false);
        }

        /// <summary>
        /// The answer is a bool, so it is cached under a key of its own, the HealthRosterFeatureToggles
        /// key with this method's name added, not under the toggles entry that GetFeatureToggles reads.
        /// </summary>
        public async Task<QueryResult<bool>> CanEnterSicknessLeave(bool refresh, CancellationToken? cancellationToken = default) {
            // Reading the policy once means the derived key and its expiration both come from the
            // toggles policy, so this bool has the same expiration span as the full toggles entry.
            var settings = _cacheRequestProvider.HealthRosterFeatureToggles();
            return await _queryHandler.HandleAsync(async () => {
                // The lambda calls the API client directly rather than GetFeatureToggles, so it
                // does not go through the cached toggles entry.
                FeatureToggles featureToggles = await _rosterApiClient.GetFeatureToggles(cancellationToken: cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                return _healthRosterReferenceDataMapper.MapCanEnterSicknessLeaveFeatureToggle(featureToggles);
            }, new CacheBlob($"{settings.Key}{nameof(CanEnterSicknessLeave)}", settings.ExpirationTimeSpan), refresh ? DataSource.Remote : DataSource.Local).ConfigureAwait(false);
        }

        /// <summary>
        /// Empties the entry under the same HealthRosterCancelReasons key that
        /// GetDutyCancelReasonsAsync uses.
        /// </summary>
        public async Task ClearCachedDutyCancelReasonsAsync() {
            await _cacheService.EmptyAsync(_cacheRequestProvider.HealthRosterCancelReasons().Key);
        }

        /// <summary>
        /// Returns the FeatureToggles DTO unmapped; CanShowNormPeriodBalance calls this method and
        /// so reads this same cached entry.
        /// </summary>
        public async Task<QueryResult<FeatureToggles>> GetFeatureToggles(bool refresh, CancellationToken? cancellationToken = default) {
            return await _queryHandler.HandleAsync(async () => {
                return await _rosterApiClient.GetFeatureToggles(cancellationToken: cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
            }, _cacheRequestProvider.HealthRosterFeatureToggles(), refresh ? DataSource.Remote : DataSource.Local).ConfigureAwait(false);
        }

        public async Task<bool> CanShowNormPeriodBalance(bool refresh, CancellationToken? cancellationToken = default) {
            var featureToggles = await GetFeatureToggles(refresh, cancellationToken);

            // The && short-circuits, so Data is handed to the mapper only after IsSuccess is true;
            // a failed query gives false without mapping.
            return featureToggles.IsSuccess && _healthRosterReferenceDataMapper.MapFeatureContractedHoursPeriodFunctionalityFeatureToggle(featureToggles.Data);
        }

        /// <summary>
        /// Like CanEnterSicknessLeave, the bool is cached under a key of its own, so the toggles
        /// entry that the other toggle methods read is left alone.
        /// </summary>
        public async Task<QueryResult<bool>> CallOutsAsIndividualAssignments(bool refresh, CancellationToken? cancellationToken = default) {
            // With a toggles key K, this bool is stored under K followed by
            // "CallOutsAsIndividualAssignments", apart from both K and the sickness leave key.
            var settings = _cacheRequestProvider.HealthRosterFeatureToggles();
            return await _queryHandler.HandleAsync(async () => {
                FeatureToggles featureToggles = await _rosterApiClient.GetFeatureToggles(cancellationToken: cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                return _healthRosterReferenceDataMapper.CalloutsAsIndividualAssignments(featureToggles);
            }, new CacheBlob($"{settings.Key}{nameof(CallOutsAsIndividualAssignments)}", settings.ExpirationTimeSpan), refresh ? DataSource.Remote : DataSource.Local).ConfigureAwait(false);
        }
    }
}
