using System;
using Newtonsoft.Json;

namespace Loop.Core.Data.Cache
{
    /// <summary>
    /// Describes one cache entry: its key and how long it stays fresh.
    /// </summary>
    public class CacheBlob
    {
        public CacheBlob(string key, TimeSpan expirationTimeSpan)
        {
            Key = key;
            ExpirationTimeSpan = expirationTimeSpan;
        }

        public string Key { get; }

        public TimeSpan ExpirationTimeSpan { get; }

        /// <summary>
        /// Has no setter and is never assigned here, so it is always null.
        /// </summary>
        public string ETag { get; }

        public JsonSerializerSettings JsonSerializerSettings { get; }

        /// <summary>
        /// This is useful for cases where we have a policy to not refresh the cache quite often or at all,
        /// but we have a new version of the data to get from the DB or somewhere
        /// </summary>
        public bool ForceGetExpiredCachedData { get; set; }
    }
}
