/*
 * Replaces the network beneath an HttpClient. Every request is recorded with its body text and
 * Authorization header, then answered by a queued response function.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Tests.CoreBase
{
    /// <summary>
    /// Answers each request with the next response of the test and records what was sent.
    /// </summary>
    internal class StubHttpHandler : HttpMessageHandler
    {
        private readonly Queue<Func<HttpRequestMessage, HttpResponseMessage>> _responses;

        public StubHttpHandler(params Func<HttpRequestMessage, HttpResponseMessage>[] responses)
        {
            _responses = new Queue<Func<HttpRequestMessage, HttpResponseMessage>>(responses);
        }

        /// <summary>
        /// Authorization holds the header's text, for example Bearer old.
        /// </summary>
        public List<(HttpRequestMessage Request, string Body, string Authorization)> Requests { get; } = new List<(HttpRequestMessage, string, string)>();

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var body = request.Content == null ? null : await request.Content.ReadAsStringAsync();
            Requests.Add((request, body, request.Headers.Authorization?.ToString()));
            // Responses are dequeued while more than one remains, and the last is only peeked, so
            // it answers every later request. With no responses at all, Peek throws
            // InvalidOperationException.
            var respond = _responses.Count > 1 ? _responses.Dequeue() : _responses.Peek();
            return respond(request);
        }
    }
}
