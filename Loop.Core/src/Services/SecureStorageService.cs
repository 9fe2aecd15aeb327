/*
 * Passes each secure-storage call straight to the injected ISecureStorage, with no caching, key
 * checks or error handling of its own.
 */
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Framework.Essentials;

namespace Loop.Core.Services
{
    /// <summary>
    /// Values kept in the device's secure storage.
    /// </summary>
    public class SecureStorageService : ISecureStorageService
    {
        private readonly ISecureStorage _secureStorage;

        public SecureStorageService(ISecureStorage secureStorage)
        {
            _secureStorage = secureStorage;
        }

        public Task<string> GetAsync(string key) => _secureStorage.GetAsync(key);

        public Task SetAsync(string key, string value) => _secureStorage.SetAsync(key, value);

        /// <summary>
        /// Returns whatever the underlying store reports for the removal.
        /// </summary>
        public bool Remove(string key) => _secureStorage.Remove(key);

        public void RemoveAll() => _secureStorage.RemoveAll();
    }
}
