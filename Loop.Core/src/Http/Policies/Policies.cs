using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.Core.Exceptions;
using Microsoft.Rest;
using Polly;
using Polly.Retry;

namespace Loop.Core.Http.Policies
{
    public class Policies
    {
        /// <summary>
        /// Transient gateway and timeout statuses. Other 5xx codes and 429 are not retried.
        /// </summary>
        public static readonly HttpStatusCode[] HttpStatusCodesWorthRetrying =
        {
            HttpStatusCode.RequestTimeout, // 408
            HttpStatusCode.BadGateway, // 502
            HttpStatusCode.ServiceUnavailable, // 503
            HttpStatusCode.GatewayTimeout // 504
        };

        /// <summary>
        /// Retries a call up to 3 times, so it runs at most 4 times. The waits are 2, 4 and 8
        /// seconds, which is 14 seconds of delay in the worst case. Only results are handled, so
        /// thrown exceptions are never retried.
        /// </summary>
        public static IAsyncPolicy<HttpResponseMessage> GetRetryPolicy()
        {
            return Policy<HttpResponseMessage>
                   // Handle 408, 502, 503, 504 status codes
                   .HandleResult(r => HttpStatusCodesWorthRetrying.Contains(r.StatusCode))
                   // Wait for 2^N seconds before retry N, up to 3 retries
                   .WaitAndRetryAsync(3, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)));
        }

        /// <summary>
        /// Up to 2 retries on a 401 result or on 401 exceptions from either client style.
        /// onRetryAsync runs before each retry so the request is resent with a fresh token.
        /// </summary>
        public static AsyncRetryPolicy<HttpResponseMessage>
            GetAuthorizationRetryPolicy(Func<Task> onRetryAsync)
        {
            return Policy
                   .HandleResult<HttpResponseMessage>(r => r.StatusCode == HttpStatusCode.Unauthorized)
                   // Older Rest API requests (still using the Rest API, for request uses an older client which uses different exception handling to the HttpRequst style api versions)
                   .Or<RestApiException>(r => r.HttpStatusCode == HttpStatusCode.Unauthorized)
                   .Or<HttpOperationException>(r => r.Response.StatusCode == HttpStatusCode.Unauthorized)
                   // Refresh token on 401 and retry
                   .RetryAsync(2, async (outcome, timespan) => await onRetryAsync().ConfigureAwait(false));
        }
    }
}
