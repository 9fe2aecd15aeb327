using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Loop.Core.Data.Cache
{
    /// <summary>
    /// Sets the key and lifetime of one cached value.
    /// A cache key built from a base key and query parameters, plus an expiry time and an ETag.
    /// </summary>
    public interface ICachePolicy
    {
        /// <summary>
        /// Returns the cache key from the caching policy,
        /// when the caching policy contains query parameters
        /// then the cache key will combine the base key and the parameters
        /// </summary>
        string Key { get; }
        
        /// <summary>
        /// The expiration time of the cached item
        /// </summary>
        TimeSpan ExpirationTime { get; }

        /// <summary>
        /// Returns the ETag of the cache item
        /// Used to keep track of data version.
        /// Both local and service should send a request for data with eTag header.
        /// Respective server will return a 304 if there is no need to refresth data.
        /// </summary>
        string ETag { get; set; }
    }

    public class CachePolicy : ICachePolicy
    {
        private string _key;
        private readonly string _baseKey;
        private readonly IReadOnlyCollection<string> _parameters;

        public CachePolicy(string key, 
            TimeSpan expirationTime, 
            params string[] parameters)
        {
            _baseKey = key;
            ExpirationTime = expirationTime;
            _parameters = parameters;
        }
        
        /// <summary>
        /// The key is built once and then reused.
        /// </summary>
        public string Key => _key ?? (_key = GenerateKey());
        public TimeSpan ExpirationTime { get; }
        public string ETag { get; set; }

        private string GenerateKey()
        {
            if (_parameters == null || !_parameters.Any()) return _baseKey;

            var paramString = new StringBuilder();

            for (var i = 0; i < _parameters.Count; i++)
            {
                // Parameters are numbered from 1. For example, "Base" with "a" and "b" becomes
                // "Base?p1=a&p2=b".
                paramString.Append($"p{i + 1}={_parameters.ElementAt(i)}");

                if (i < _parameters.Count - 1)
                {
                    paramString.Append("&");
                }
            }

            return $"{_baseKey}?{paramString}";
        }
    }
}
