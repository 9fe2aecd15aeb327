/*
 * Key/value string store with async get and set, plus synchronous removal of one key or of all
 * keys.
 */
using System.Threading.Tasks;
using Loop.Core.Users;

namespace Loop.Core.Abstractions
{
    public interface ISecureStorageService
    {
        Task<string> GetAsync(string key);
        Task SetAsync(string key, string value);
        bool Remove(string key);
        void RemoveAll();
    }
}
