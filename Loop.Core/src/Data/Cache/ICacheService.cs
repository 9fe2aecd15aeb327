/*
 * Typed cache keyed by string. Reads can include or skip expired entries, and an ETag can be read
 * back. Data is added with a lifetime, an optional ETag and optional JSON settings, or through an
 * ICachePolicy. Entries can be emptied by key, by prefix, when expired or all at once.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Loop.Core.Data.Cache
{
    public interface ICacheService
    {
        Task<T> GetAsync<T>(string key);
        Task<T> GetNotExpiredAsync<T>(string key);

        Task<string> GetETagAsync(string key);
        Task AddAsync<T>(string key, T data, System.TimeSpan expireIn, string eTag = null, JsonSerializerSettings jsonSerializationSettings = null);
        Task AddAsync<T>(ICachePolicy cachePolicy, T data);
        Task EmptyAsync(string key);
        Task EmptyAllStartingWithKey(string key);
        Task EmptyAllAsync();
        Task EmptyExpiredAsync();
    }
}
