/*
 * Loads health roster settings for a customer, first checking that base rostering features are
 * available and otherwise returning a null result without calling the API. When allowed, the query
 * handler runs the API fetch under the HealthRosterSettings cache policy, with the refresh flag
 * choosing the remote or local data source, and the mapper converts the nested settings DTO.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.HealthRoster;

namespace Loop.Core.Roster.Services.Implementations {
    public class HealthRosterSettingsService : IHealthRosterSettingsService {
        private readonly IQueryHandler _queryHandler;
        private readonly Data.Cache.ICachePolicyProvider _cacheRequestProvider;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly IHealthRosterSettingsMapper _healthRosterSettingsMapper;

        public HealthRosterSettingsService(IQueryHandler queryHandler,
            Data.Cache.ICachePolicyProvider cacheRequestProvider,
            IRosterApiClient rosterApiClient,
            IHealthRosterSettingsMapper healthRosterSettingsMapper) {

            _queryHandler = queryHandler;
            _cacheRequestProvider = cacheRequestProvider;
            _rosterApiClient = rosterApiClient;
            _healthRosterSettingsMapper = healthRosterSettingsMapper;
        }

        public async Task<QueryResult<HealthRosterSettings>> GetHealthRosterSettingsAsync(Customer customer,
            bool refresh = false,
            CancellationToken? cancellationToken = default) {
            
            // The != true test covers three cases: a null customer, null AppFeatures, or the check
            // returning false. For example, a null customer makes the chain null, null != true
            // holds, and the early return fires.
            if (customer?.AppFeatures?.BaseRosteringFeaturesAvailable() != true) {
                return _queryHandler.FromResult<HealthRosterSettings>(null);
            }

            return await _queryHandler.HandleAsync(async () => {
                // The first argument is always null here, and a null token becomes the
                // non-cancellable default.
                var healthRosterSettingsDto = await _rosterApiClient.GetHealthRosterSettingsAsync(null, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);

                // If the response is null, ?. hands the mapper null instead of throwing here.
                return _healthRosterSettingsMapper.MapHealthRosterSettings(healthRosterSettingsDto?.HealthRosterSettings);
            }, _cacheRequestProvider.HealthRosterSettings(), refresh ? DataSource.Remote : DataSource.Local).ConfigureAwait(false);
        }
    }
}
