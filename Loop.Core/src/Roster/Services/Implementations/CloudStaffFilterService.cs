/*
 * Persists cloud staff filter choices through the cache service under two fixed keys. One key
 * holds the selected organisations and the other holds whether staff data needs refreshing. Both
 * are saved with TimeSpan.MaxValue passed as the lifetime.
 */
using Loop.Core.Data.Cache;
using Loop.Core.Roster.Models.CloudStaff;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services.Implementations
{
    public class CloudStaffFilterService : ICloudStaffFilterService
    {
        public CloudStaffFilterService(ICacheService cacheService)
        {
            _cacheService = cacheService;
        }

        private readonly ICacheService _cacheService;
        private const string CloudPreferencesKey = "CloudPreferencesKey";
        private const string CloudStaffRefreshKey = "CloudStaffRefreshKey";

        public async Task SaveCloudPreferencesAsync(List<Organisation> organisation)
        {
            await _cacheService.AddAsync(CloudPreferencesKey, organisation, TimeSpan.MaxValue);
        }

        public async Task SaveCloudStaffRefreshStateAsync(bool needsRefresh)
        {
            await _cacheService.AddAsync(CloudStaffRefreshKey, needsRefresh, TimeSpan.MaxValue);
        }

        /// <summary>
        /// Empties only the organisations key. The refresh flag stored under the other key is left
        /// as it is.
        /// </summary>
        public async Task ClearFilterSettingsAsync()
        {
            await _cacheService.EmptyAsync(CloudPreferencesKey);
        }

        public async Task<List<Organisation>> GetCloudPreferencesAsync()
        {
            return await _cacheService.GetAsync<List<Organisation>>(CloudPreferencesKey);
        }

        /// <summary>
        /// Reads the refresh flag back as a bool. What comes back when nothing was saved depends on
        /// the cache service's GetAsync.
        /// </summary>
        public async Task<bool> GetCloudStaffRefreshStateAsync()
        {
            return await _cacheService.GetAsync<bool>(CloudStaffRefreshKey);
        }
    }
}
