using System;

namespace Loop.Core.Data.Cache
{
    /// <summary>
    /// Sets the key and lifetime of one cached value.
    /// </summary>
    public interface ICachePolicy
    {
        string Key { get; }

        TimeSpan ExpirationTime { get; }

        /// <summary>
        /// Used to keep track of data version.
        /// Both local and service should send a request for data with eTag header.
        /// Respective server will return a 304 if there is no need to refresth data.
        /// </summary>
        string ETag { get; set; }
    }
}
