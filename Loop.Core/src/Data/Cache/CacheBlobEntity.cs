/*
 * One SQLite row per cache key, holding the stored text, an optional ETag and an expiration time.
 */
using System;
using Loop.Core.Data.Entities;
using SQLite;

namespace Loop.Core.Data.Cache
{
    public class CacheBlobEntity : EntityBase
    {
        [NotNull]
        public string Key { get; set; }

        public string ETag { get; set; }
        
        public string Contents { get; set; }
        
        [NotNull]
        public DateTime ExpirationDate { get; set; }
    }
}
