/*
 * Syncs the user's profile info, which here consists only of the culture info sync delegated to
 * ILocalizationSyncService.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;

namespace Loop.Core.Sync
{
    /// <summary>
    /// This Service synchronizes the user's culture info.
    /// </summary>
    public class UserProfileSynchronizationService : IUserProfileSynchronizationService
    {
        private readonly ILocalizationSyncService _localizationSyncService;

        public UserProfileSynchronizationService(
            ILocalizationSyncService localizationSyncService)
        {
            _localizationSyncService = localizationSyncService;
        }

        public async Task SyncUserProfileInfoAsync(CancellationToken? cancellationToken = null)
        {
            // A null token becomes the default CancellationToken through GetValueOrDefault, which
            // can never be cancelled, so a call made without a token cannot be stopped.
            await _localizationSyncService.SyncCultureInfoAsync(cancellationToken.GetValueOrDefault())
                .ConfigureAwait(false);
        }
    }
}
