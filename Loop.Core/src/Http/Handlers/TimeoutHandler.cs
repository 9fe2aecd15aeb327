/*
 * Applies a per-request timeout, taken from the request's stored value or a 45-second default, by
 * cancelling a linked token. That internal cancellation is turned into a TimeoutException.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http.Extensions;

namespace Loop.Core.Http.Handlers
{
    public class TimeoutHandler : DelegatingHandler
    {
        private const int DefaultTimeoutSeconds = 45;

        public TimeSpan DefaultTimeout { get; set; } = TimeSpan.FromSeconds(DefaultTimeoutSeconds);

        protected override async Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            using (var cts = GetCancellationTokenSource(request, cancellationToken))
            {
                try
                {
                    // With an infinite timeout cts is null, and the caller's token is passed
                    // straight through.
                    return await base.SendAsync(request, cts?.Token ?? cancellationToken);
                }
                catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
                {
                    // Raised only when the caller did not cancel, so a caller's own cancellation
                    // still surfaces as OperationCanceledException.
                    throw new TimeoutException();
                }
            }
        }

        private CancellationTokenSource GetCancellationTokenSource(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            var timeout = request.GetTimeout() ?? DefaultTimeout;

            // Timeout.InfiniteTimeSpan disables the timer completely rather than scheduling a
            // cancel.
            if (timeout == Timeout.InfiniteTimeSpan)
            {
                return null;
            }

            // Linked so that either the caller's cancellation or the timer cancels the inner send;
            // the using block disposes it after the send completes.
            var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            cts.CancelAfter(timeout);
            return cts;
        }
    }
}
