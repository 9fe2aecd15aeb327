/*
 * Reads and deletes cache rows in SQLite by key, by key prefix and by expiry, on top of the
 * generic repository.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Data.Repositories.Base;

namespace Loop.Core.Data.Cache
{
    public class CacheRepository : RepositoryBase<CacheBlobEntity>, ICacheRepository
    {
        public CacheRepository(IDbConnection dbConnection) : base(dbConnection)
        {
            
        }

        public async Task<CacheBlobEntity> GetAsync(string key)
        {
            var table = await AsQueryable().ConfigureAwait(false);
            // Returns the first row with the key, or null when there is none.
            return await table.Where(x => x.Key == key)
                .FirstOrDefaultAsync().ConfigureAwait(false);
        }

        public async Task EmptyAsync(string key)
        {
            var query = "DELETE FROM CacheBlobEntity WHERE Key = ?";
            object[] parameters = { key };
            await QueryAsync(query, parameters).ConfigureAwait(false);
        }
        
        public async Task EmptyAllStartingWithKey(string key)
        {
            // SQLite concatenation turns the key into a prefix pattern, e.g. "HR" becomes "HR%";
            // any '%' or '_' inside the key also acts as a wildcard.
            var query = "DELETE FROM CacheBlobEntity WHERE Key LIKE ? || '%'";
            object[] parameters = { key };
            await QueryAsync(query, parameters).ConfigureAwait(false);
        }

        public async Task EmptyExpiredAsync()
        {
            var table = await AsQueryable().ConfigureAwait(false);
            var now = DateTime.UtcNow;
            // Loads the expired rows first, then removes them in one transaction; a row expiring
            // exactly now is kept.
            var result = await table.Where(x => x.ExpirationDate < now)
                .ToListAsync()
                .ConfigureAwait(false);
            await DeleteAsync(result).ConfigureAwait(false);
        }

        public async Task<string> GetETagAsync(string key)
        {
            var table = await AsQueryable().ConfigureAwait(false);
            var result = await table
                .Where(x => x.Key.Equals(key))
                .FirstOrDefaultAsync()
                .ConfigureAwait(false);

            // Null when no row exists.
            return result?.ETag;
        }
    }
}
