/*
 * Repository of CacheBlobEntity rows over the SQLite base repository. It adds lookup by key, ETag
 * retrieval, and removal by key, by key prefix or of expired entries.
 */
using System.Threading.Tasks;
using Loop.Core.Data.Repositories.Base;

namespace Loop.Core.Data.Cache
{
    public interface ICacheRepository : IRepositoryBase<CacheBlobEntity>
    {
        Task<CacheBlobEntity> GetAsync(string key);

        Task EmptyAsync(string key);

        Task EmptyAllStartingWithKey(string key);

        Task EmptyExpiredAsync();

        Task<string> GetETagAsync(string key);
    }
}
