/*
 * A pipeline handler that records one analytics event per outgoing request, labelled with method
 * and path, then forwards the request unchanged.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;

namespace Loop.Core.Http.Handlers
{
    public class AnalyticsHandler : DelegatingHandler
    {
        private readonly IAppEventAnalytics _appEventAnalytics;

        public AnalyticsHandler(IAppEventAnalytics appEventAnalytics)
        {
            _appEventAnalytics = appEventAnalytics;
        }

        protected override Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            _appEventAnalytics.TrackHttpRequestEvent($"{request.Method} {request.RequestUri.AbsolutePath}");

            return base.SendAsync(request, cancellationToken);
        }
    }
}
