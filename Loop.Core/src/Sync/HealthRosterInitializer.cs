/*
 * Warms the health roster data for one customer. First the roster settings are fetched, then the
 * user's roster details, one after the other. After that the grade, grade type, duty cancel reason
 * and public holiday lookups are started together and awaited as a group. Every call passes true
 * in its flag argument and shares the same cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Services;

namespace Loop.Core.Sync
{
    /// <summary>
    /// Refreshes the organisation's roster settings and the user's roster details (which set the
    /// user's roster person id), then the reference data the roster screens read from the cache.
    /// Each service reports its own failures in its result.
    /// </summary>
    public class HealthRosterInitializer : IHealthRosterInitializer
    {
        private readonly IHealthRosterSettingsService _healthRosterSettingsService;
        private readonly IUserRosterService _userRosterService;
        private readonly IHealthRosterReferenceDataService _healthRosterReferenceDataService;
        private readonly IHealthRosterPublicHolidayService _healthRosterPublicHolidayService;

        public HealthRosterInitializer(
            IHealthRosterSettingsService healthRosterSettingsService,
            IUserRosterService userRosterService,
            IHealthRosterReferenceDataService healthRosterReferenceDataService,
            IHealthRosterPublicHolidayService healthRosterPublicHolidayService)
        {
            _healthRosterSettingsService = healthRosterSettingsService;
            _userRosterService = userRosterService;
            _healthRosterReferenceDataService = healthRosterReferenceDataService;
            _healthRosterPublicHolidayService = healthRosterPublicHolidayService;
        }

        public async Task InitializeAsync(Customer customer, CancellationToken? cancellationToken = null)
        {
            // Awaiting each call in turn means the user details request starts only after the
            // settings call has finished. The reference data requests start only after both are
            // done.
            await _healthRosterSettingsService.GetHealthRosterSettingsAsync(customer, true, cancellationToken).ConfigureAwait(false);
            await _userRosterService.GetUserDetailsAsync(true, customer, cancellationToken).ConfigureAwait(false);

            // The four lookups run concurrently. WhenAll waits for all of them, and if any throws,
            // the returned task faults only after the others have finished.
            await Task.WhenAll(
                _healthRosterReferenceDataService.GetGradesAsync(customer, true, cancellationToken),
                _healthRosterReferenceDataService.GetGradeTypesAsync(customer, true, cancellationToken),
                _healthRosterReferenceDataService.GetDutyCancelReasonsAsync(customer, true, cancellationToken),
                _healthRosterPublicHolidayService.GetPublicHolidaysAsync(customer, true, cancellationToken)).ConfigureAwait(false);
        }
    }
}
