/*
 * Keeps unit preference filter settings in a cache under a single key and expiry, both taken from
 * the cache policy provider. Reading the settings falls back to defaults when the cache has
 * nothing and writes those defaults back. Later reads then find them until the entry expires or is
 * cleared. After that, the next read stores defaults again.
 */
using System;
using System.Threading.Tasks;
using Loop.Core.Data.Cache;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.BankDuties.UnitPreferences;
using System.Threading;


namespace Loop.Core.Roster.Services
{
    public class UnitPreferenceFilterService : IUnitPreferenceFilterService
    {
        private readonly ICacheService _cacheService;
        private readonly ICachePolicyProvider _cachePolicyProvider;
        public UnitPreferenceFilterService(
            ICacheService cacheService, 
            ICachePolicyProvider cachePolicyProvider)
        {
            _cacheService = cacheService;
            _cachePolicyProvider = cachePolicyProvider;
        }
        
        /// <summary>
        /// After this, the next GetUnitPreferenceFilterSettingsAsync call stores and returns fresh
        /// defaults.
        /// </summary>
        public async Task ClearUnitPreferenceFilterSettingsAsync()
        {
            await _cacheService.EmptyAsync(_cachePolicyProvider.UnitPreferenceFilterSettings().Key);
        }

        public UnitPreferenceFilterSettings GetDefaultUnitPreferenceFilterSettings()
        {
            return UnitPreferenceDefaultSettings();
        }

        public async Task<UnitPreferenceFilterSettings> GetUnitPreferenceFilterSettingsAsync(Customer customer, CancellationToken? cancellationToken = null)
        {
            var cachePolicyBlob = _cachePolicyProvider.UnitPreferenceFilterSettings();

            var settings = await  _cacheService
                .GetAsync<UnitPreferenceFilterSettings>(cachePolicyBlob.Key);

            // A missing or expired entry gives null here. The defaults are saved so that later
            // reads are served from the cache.
            if (settings == null)
            {
                settings = UnitPreferenceDefaultSettings();
                await SaveUnitPreferenceFilterSettingsAsync(settings);
            }

            return settings;
        }

        public async Task SaveUnitPreferenceFilterSettingsAsync(UnitPreferenceFilterSettings settings)
        {
            var cachePolicyBlob = _cachePolicyProvider.UnitPreferenceFilterSettings();
            // The expiry comes from the same policy as the key, so saved settings are only kept
            // for that span.
            await _cacheService.AddAsync(cachePolicyBlob.Key, settings, cachePolicyBlob.ExpirationTimeSpan);
            
        }

        /// <summary>
        /// All three preference flags start as false, and each call returns a new instance.
        /// </summary>
        public UnitPreferenceFilterSettings UnitPreferenceDefaultSettings()
        {
            return new UnitPreferenceFilterSettings
            {
                WillWorkEnabled = false,
                WillNotWorkEnabled = false,
                NoPreferenceEnabled = false
            };
        }
    }
}
