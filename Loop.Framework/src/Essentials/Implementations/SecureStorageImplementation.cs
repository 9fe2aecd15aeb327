/*
 * Adapts the static Xamarin.Essentials SecureStorage to the framework ISecureStorage interface.
 * Reads and writes are asynchronous, while removing one key or all keys runs synchronously, and
 * every call forwards unchanged.
 */
using Xamarin.Essentials;
using IEssentialsSecureStorage = Loop.Framework.Essentials.ISecureStorage;
using SecureStorage = Xamarin.Essentials.SecureStorage;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class SecureStorageImplementation : IEssentialsSecureStorage
    {
        [Preserve(Conditional = true)]
        public SecureStorageImplementation() { }

        Task<string> IEssentialsSecureStorage.GetAsync(string key)
             => SecureStorage.GetAsync(key);
        Task IEssentialsSecureStorage.SetAsync(string key, string value)
             => SecureStorage.SetAsync(key, value);
        /// <summary>
        /// Returns the library's bool, so the caller can tell whether the key was actually removed.
        /// </summary>
        bool IEssentialsSecureStorage.Remove(string key)
             => SecureStorage.Remove(key);
        void IEssentialsSecureStorage.RemoveAll()
             => SecureStorage.RemoveAll();
    }
}
