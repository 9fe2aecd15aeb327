using System.Threading.Tasks;
using System.Threading;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Roster.Models.PayPeriodConfirmation;

namespace Loop.Core.Roster.Services.Implementations
{
    /// <summary>
    /// Keeps the month and year chosen on the historical pay-period confirmation tab in the cache
    /// only, so the choice lasts no longer than the cache entry's expiration.
    /// </summary>
    public class PayPeriodConfirmationHistoricalTabFilterService : IPayPeriodConfirmationHistoricalTabFilterService
    {
        private readonly ICacheService _cacheService;
        private readonly ICachePolicyProvider _cachePolicyProvider;

        public PayPeriodConfirmationHistoricalTabFilterService(ICacheService cacheService, ICachePolicyProvider cachePolicyProvider)
        {
            _cacheService = cacheService;
            _cachePolicyProvider = cachePolicyProvider;
        }

        /// <summary>
        /// Returns a new instance on each call, so callers can change the result without touching
        /// any cached settings.
        /// </summary>
        public PayPeriodConfirmationHistoricalTabFilterSettings GetDefaultPayPeriodConfirmationHistoricalTabFilterSettings() => PayPeriodConfirmationHistoricalTabDefaultSettings();

        /// <summary>
        /// Gets PayPeriodConfirmationHistoricalTabFilter filter from the cache (if not found creates it using default settings)
        /// Typically, this method is the first method to be called from the ViewModel when loading the page
        /// </summary>
        public async Task<PayPeriodConfirmationHistoricalTabFilterSettings> GetPayPeriodConfirmationHistoricalTabFilterFilterSettingsAsync(Customer customer, CancellationToken? cancellationToken = null)
        {
            // Attempt to fetch the filter settings from the cache
            var settings = await _cacheService.GetAsync<PayPeriodConfirmationHistoricalTabFilterSettings>(
                _cachePolicyProvider.PayPeriodConfirmationHistoricalTabFilterSettings().Key);

            // If no cached settings are found, apply default settings and save
            if (settings is null)
            {
                // A cache miss, whether never saved, expired or cleared, falls back to empty month
                // and year and writes them back, so the next read finds an entry.
                settings = PayPeriodConfirmationHistoricalTabDefaultSettings();
                await SavePayPeriodConfirmationHistoricalTabFilterSettingsAsync(settings);
            }

            // The customer and cancellation token are not used; every caller reads and writes the
            // same single cache key.
            return settings;
        }

        /// <summary>
        /// Saves the specified PayPeriodConfirmationHistoricalTabFilterSettings for future reference
        /// </summary>
        public async Task SavePayPeriodConfirmationHistoricalTabFilterSettingsAsync(PayPeriodConfirmationHistoricalTabFilterSettings settings)
        {
            //Save to cache
            var cacheItem = _cachePolicyProvider.PayPeriodConfirmationHistoricalTabFilterSettings();
            // Each save replaces the whole settings object under the one key and restarts the
            // expiration from the policy.
            await _cacheService.AddAsync(cacheItem.Key, settings, cacheItem.ExpirationTimeSpan);

            //To BE NOTICED: we do not save it to DB, So the settings will only be as long as the cache is;
            //since this setting is just a presentational layer stuff - it shouldn't really affect other parts of the system
        }

        /// <summary>
        /// Clears PayPeriodConfirmationHistoricalTabFilter filter settings
        /// </summary>
        public async Task ClearPayPeriodConfirmationHistoricalTabFilterSettingsAsync()
        {
            // Clearing removes the entry, so the next get rebuilds and saves the defaults.
            await _cacheService.EmptyAsync(_cachePolicyProvider.PayPeriodConfirmationHistoricalTabFilterSettings().Key);
        }

        /// <summary>
        /// Default settings with no month or year selected
        /// </summary>
        public PayPeriodConfirmationHistoricalTabFilterSettings PayPeriodConfirmationHistoricalTabDefaultSettings()
        {
            // Empty strings mean no month or year is selected; callers should test for empty
            // rather than null.
            return new PayPeriodConfirmationHistoricalTabFilterSettings
            {
                SelectedMonthName = "",
                SelectedYearName = ""
            };
        }
    }
}
