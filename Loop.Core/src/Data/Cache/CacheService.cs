/*
 * Stores typed values as text rows keyed by string, each with an expiration time and an optional
 * ETag. Writes serialize the value to JSON, or store strings as they are, then update the existing
 * row for the key or insert a new one. GetAsync ignores expiry, while GetNotExpiredAsync returns
 * default once the row has expired; both return default for a missing or blank row.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Loop.Core.Data.Cache
{
    public class CacheService : ICacheService
    {
        private readonly JsonSerializerSettings _jsonSerializerSettings;
        private readonly ICacheRepository _cacheRepository;

        public CacheService(ICacheRepository cacheRepository)
        {
            _cacheRepository = cacheRepository;
            // Type names are written into the JSON so a value read back with these settings is
            // rebuilt as its stored runtime type, and Replace makes deserialization swap out
            // collections a constructor creates instead of adding to them.
            _jsonSerializerSettings = new JsonSerializerSettings
            {
                ObjectCreationHandling = ObjectCreationHandling.Replace,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                TypeNameHandling = TypeNameHandling.All,
            };
        }
        
        /// <summary>
        /// Settings passed here only affect writing; reads always use the instance settings.
        /// </summary>
        public async Task AddAsync<T>(string key, T data, TimeSpan expireIn, string eTag = null,
            JsonSerializerSettings jsonSerializationSettings = null)
        {
            if(string.IsNullOrWhiteSpace(key))
                throw new ArgumentException("Key cannot be null, empty or whitespace.", nameof(key));
		
            if(data == null)
                throw new ArgumentNullException(nameof(data), "Data cannot be null.");

            // Strings are stored as they are rather than JSON-encoded, and the read methods
            // return them as they are when a string is requested.
            var dataString = IsString<T>() ? data as string : 
                JsonConvert.SerializeObject(data, jsonSerializationSettings ?? _jsonSerializerSettings);

            var cacheBlob = new CacheBlobEntity
            {
                Key = key,
                ExpirationDate = GetExpiration(expireIn),
                ETag = eTag,
                Contents = dataString
            };

            // Reusing the existing row's Id makes the update overwrite that row instead of
            // inserting a second row for the key.
            var existingCacheBlob = await _cacheRepository
                .GetAsync(key)
                .ConfigureAwait(false);
            
            if (existingCacheBlob != null)
            {
                cacheBlob.Id = existingCacheBlob.Id;
                await _cacheRepository.UpdateAsync(cacheBlob)
                    .ConfigureAwait(false);
            }
            else
            {
                await _cacheRepository.InsertAsync(cacheBlob)
                    .ConfigureAwait(false);
            }
        }

        public async Task AddAsync<T>(ICachePolicy cachePolicy, T data)
        {
            // The policy's ETag is stored, but no custom serializer settings are passed.
            await AddAsync(cachePolicy.Key, data, cachePolicy.ExpirationTime, cachePolicy.ETag)
                .ConfigureAwait(false);
        }

        public async Task<T> GetAsync<T>(string key)
        {
            if(string.IsNullOrWhiteSpace(key))
                throw new ArgumentException("Key cannot be null, empty or whitespace.", nameof(key));    
            
            var cache = await _cacheRepository.GetAsync(key).ConfigureAwait(false);

            // Missing row, null, empty or whitespace contents all yield default(T), e.g. 0 for
            // int.
            if (string.IsNullOrWhiteSpace(cache?.Contents))
            {
                return default(T);
            }
            
            if (IsString<T>()) return (T)(object)cache.Contents;
            
            try
            {
                return JsonConvert.DeserializeObject<T>(cache.Contents, _jsonSerializerSettings);
            }
            catch (Exception)
            {
                // A row that cannot be deserialized as T is deleted, so the next read returns
                // default instead of failing again.
                await EmptyAsync(key);
            }

            return  default(T);
        }

        public async Task<T> GetNotExpiredAsync<T>(string key)
        {
            if(string.IsNullOrWhiteSpace(key))
                throw new ArgumentException("Key cannot be nul, empty or whitespace.", nameof(key));    
            
            var cache = await _cacheRepository.GetAsync(key).ConfigureAwait(false);

            if (string.IsNullOrWhiteSpace(cache?.Contents)) return default(T);

            if (IsString<T>()) return IsExpired(cache) ? default(T) : (T)(object)cache.Contents;

            // An expired row returns default but stays stored; deserialization errors are not
            // caught here.
            return IsExpired(cache) ? default(T) : 
                JsonConvert.DeserializeObject<T>(cache.Contents, _jsonSerializerSettings);
        }

        public async Task EmptyAsync(string key)
        {
            if(string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key), "Key cannot be empty or null!");
            
            await _cacheRepository.EmptyAsync(key).ConfigureAwait(false);
        }

        /// <summary>
        /// No key check: an empty key makes the pattern '%', which matches and deletes every row.
        /// </summary>
        public async Task EmptyAllStartingWithKey(string key)
        {
            await _cacheRepository.EmptyAllStartingWithKey(key).ConfigureAwait(false);
        }

        public async Task EmptyAllAsync()
        {
            await _cacheRepository.DeleteAllAsync().ConfigureAwait(false);
        }

        public async Task EmptyExpiredAsync()
        {
            await _cacheRepository.EmptyExpiredAsync().ConfigureAwait(false);
        }

        public async Task<string> GetETagAsync(string key)
        {
            if(string.IsNullOrWhiteSpace(key))
                throw new ArgumentException("Key can not be null or empty.", nameof(key));   
            
            return await _cacheRepository.GetETagAsync(key).ConfigureAwait(false);
        }

        private static bool IsExpired(CacheBlobEntity cache)
        {
            // A row counts as expired from the exact instant of its expiration onward.
            return cache.ExpirationDate.CompareTo(DateTime.UtcNow) <= 0;
        }
        
        /// <summary>
        /// UTC now plus the lifetime, e.g. five minutes from now for TimeSpan.FromMinutes(5);
        /// TimeSpan.MaxValue overflows DateTime, and the catch then returns DateTime.MaxValue.
        /// </summary>
        private static DateTime GetExpiration(TimeSpan timeSpan)
        {
            try
            {
                var expiration = DateTime.UtcNow;
                expiration = expiration.Add(timeSpan);
                return expiration;
            }
            catch
            {
                return timeSpan.Milliseconds < 0 ? DateTime.MinValue : DateTime.MaxValue;
            }
        }

        private static bool IsString<T>()
        {
            var t = typeof(T);

            // Unwraps Nullable<T> before the type-code check, so only T of string counts as a
            // string.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                t = Nullable.GetUnderlyingType(t);
            }
            
            return Type.GetTypeCode(t) == TypeCode.String;
        }
    }
}
