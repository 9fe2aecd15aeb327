using System;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Events;
using Loop.Core.Features;
using Loop.Framework.Core.Events;

namespace Loop.Core.Sync
{
    /// <summary>
    /// This class synchronizes the roster, app features and user profile info for the selected customer.
    /// </summary>
    public class SynchronizationService : ISynchronizationService
    {
        private readonly ICustomerService _customerService;
        private readonly IAppFeatureService _appFeatureService;
        private readonly IHealthRosterInitializer _healthRosterInitializer;
        private readonly IUserProfileSynchronizationService _userProfileSynchronizationService;
        private readonly IEventAggregator _eventAggregator;

        public SynchronizationService(
            ICustomerService customerService,
            IAppFeatureService appFeatureService,
            IHealthRosterInitializer healthRosterInitializer,
            IUserProfileSynchronizationService userProfileSynchronizationService, 
            IEventAggregator eventAggregator)
        {
            _customerService = customerService;
            _appFeatureService = appFeatureService;
            _healthRosterInitializer = healthRosterInitializer;
            _userProfileSynchronizationService = userProfileSynchronizationService;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Roster sync and profile sync run together, so neither waits for the other. The token is
        /// not passed on, and app features are not synced here.
        /// </summary>
        public async Task SyncAll(CancellationToken? cancellationToken = null)
        {
            await Task.WhenAll(SyncRosterAsync(), _userProfileSynchronizationService.SyncUserProfileInfoAsync());
        }

        /// <summary>
        /// Publishes false, where a normal sync publishes true, so listeners can tell a reset from
        /// a routine sync.
        /// </summary>
        public async Task ResetRosterAsync(CancellationToken? cancellationToken = null)
        {
            await SyncRoster(cancellationToken);
            _eventAggregator.GetEvent<RosterSyncedEvent>().Publish(false);
        }

        /// <summary>
        /// The event is published even when there is no selected customer and nothing synced.
        /// </summary>
        private async Task SyncRosterAsync(CancellationToken? cancellationToken = null)
        {
            await SyncRoster(cancellationToken);
            _eventAggregator.GetEvent<RosterSyncedEvent>().Publish(true);
        }

        public async Task SyncAppFeatures(CancellationToken? cancellationToken)
        {
            // This strategy is a bit fragile, because if we add muiltiple customers support, we must remember to update this call to get the new customers.
            var customer = await _customerService.GetSelectedCustomerAsync().ConfigureAwait(false);
            // With no selected customer there is nothing to fetch, so this returns quietly.
            if (customer == null)
            {
                return;
            }

            await _appFeatureService.InitializeAsync(customer, cancellationToken).ConfigureAwait(false);
        }

        private async Task SyncRoster(CancellationToken? cancellationToken)
        {
            // This strategy is a bit fragile, because if we add multiple customers support, we must remember to update this call to get the new customers.
            var customer = await _customerService.GetSelectedCustomerAsync().ConfigureAwait(false);
            // With no selected customer this returns without error.
            if (customer == null)
            {
                return;
            }

            await _healthRosterInitializer.InitializeAsync(customer, cancellationToken).ConfigureAwait(false);
        }
    }
}
