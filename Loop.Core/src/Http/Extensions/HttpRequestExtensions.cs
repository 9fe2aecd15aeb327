/*
 * Stores and reads a per-request timeout in the request's Properties bag under a fixed key, where
 * TimeoutHandler looks for an override of its default.
 */
using System;
using System.Net.Http;

namespace Loop.Core.Http.Extensions
{
    public static class HttpRequestExtensions
    {
        private static readonly string TimeoutPropertyKey = "RequestTimeout";

        public static void SetTimeout(this HttpRequestMessage request, TimeSpan? timeout)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // Setting null stores null, which GetTimeout reports as absent, so the handler's
            // default then applies.
            request.Properties[TimeoutPropertyKey] = timeout;
        }

        public static TimeSpan? GetTimeout(this HttpRequestMessage request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // A missing key and a value that is not a TimeSpan both yield null.
            if (request.Properties.TryGetValue(TimeoutPropertyKey, out var value) && value is TimeSpan timeoutValue)
            {
                return timeoutValue;
            }

            return null;
        }
    }
}
