/*
 * Clears data the app keeps on the device. ClearStorageAsync wipes customer storage, then the
 * whole cache, then the user context and the authentication settings, in that order. It awaits the
 * two async steps one after the other. ClearRosterStorage removes only the cache entries whose key
 * starts with the roster prefix from the cache policy provider.
 */
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Authentication;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Users;

namespace Loop.Core.Services
{
    /// <summary>
    /// Clears what the app keeps on the device: the cache, the organisations, the user's state
    /// and the tokens; or only the cached roster data.
    /// </summary>
    public class StorageDumpService : IStorageDumpService
    {
        private readonly ICacheService _cacheService;
        private readonly ICachePolicyProvider _cachePolicyProvider;
        private readonly ICustomerStorage _customerStorage;
        private readonly IUserContext _userContext;
        private readonly IAuthenticationStorage _authenticationStorage;

        public StorageDumpService(
            ICacheService cacheService,
            ICachePolicyProvider cachePolicyProvider,
            ICustomerStorage customerStorage,
            IUserContext userContext,
            IAuthenticationStorage authenticationStorage)
        {
            _cacheService = cacheService;
            _cachePolicyProvider = cachePolicyProvider;
            _customerStorage = customerStorage;
            _userContext = userContext;
            _authenticationStorage = authenticationStorage;
        }

        public async Task ClearStorageAsync()
        {
            // The steps run in sequence, and an exception from one stops the later ones. A failure
            // while clearing customer storage leaves the cache, the user context and the
            // authentication settings in place.
            await _customerStorage.ClearAsync().ConfigureAwait(false);
            await _cacheService.EmptyAllAsync().ConfigureAwait(false);
            _userContext.Clear();
            _authenticationStorage.RemoveAuthenticationSettings();
        }

        public Task ClearRosterStorage()
        {
            // Other cache entries stay. The prefix comes from the policy provider, so roster keys
            // must be written with that same prefix to be removed here.
            return _cacheService.EmptyAllStartingWithKey(_cachePolicyProvider.HealthRosterKeyPrefix);
        }
    }
}
