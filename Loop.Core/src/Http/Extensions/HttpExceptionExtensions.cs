using System;
using System.Net;
using System.Net.Http;
using Loop.Core.Exceptions;

namespace Loop.Core.Http.Extensions
{
    public static class HttpExceptionExtensions
    {
        /// <summary>
        /// Matches on the status code the exception carries: a RestApiException's, else the one
        /// HttpClient sets. Only 401 counts as unauthorized.
        /// </summary>
        public static bool IsUnauthorized(this HttpRequestException ex)
        {
            if (ex == null)
            {
                return false;
            }

            return ((ex as RestApiException)?.HttpStatusCode ?? ex.StatusCode) == HttpStatusCode.Unauthorized;
        }
    }
}
