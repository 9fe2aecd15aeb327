/*
 * A pipeline handler that copies every key/value pair from an injected container onto each
 * outgoing request's headers before forwarding it.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;

namespace Loop.Core.Http.Handlers
{
    public class CustomHeadersHandler : DelegatingHandler
    {
        private readonly IRequestValuesContainer _requestValuesContainer;

        public CustomHeadersHandler(IRequestValuesContainer requestValuesContainer)
        {
            _requestValuesContainer = requestValuesContainer;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            foreach (var customRequestHeader in _requestValuesContainer.KeyValues)
            {
                // Headers.Add validates the name and appends rather than replaces, so a key
                // already on the request gains a second value, and an invalid header name throws.
                request.Headers.Add(customRequestHeader.Key, customRequestHeader.Value);
            }

            return await base.SendAsync(request, cancellationToken);
        }
    }
}
