using System;
using System.Net.Http;

namespace Loop.Core.Http.Extensions
{
    public static class HttpExceptionExtensions
    {
        /// <summary>
        /// Matches on the text of the exception, including inner exceptions and the stack. Any
        /// "401" in that text counts as unauthorized.
        /// </summary>
        public static bool IsUnauthorized(this HttpRequestException ex)
        {
            if (ex == null)
            {
                return false;
            }

            return ex.ToString().Contains("401") || ex.ToString().Contains("Unauthorized");
        }
    }
}
