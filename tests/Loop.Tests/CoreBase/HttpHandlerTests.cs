/*
 * Tests for the HTTP layer. They cover the refresh-token call of `Auth0ExtendedClient`, how error
 * statuses turn into `RestApiException`, the delegating handlers that add customer codes, stored
 * header values and per-request timeouts, and the `IsUnauthorized` checks. No request leaves the
 * process: `StubHttpHandler` answers through the given function and records each request with its
 * body, so the tests can assert on the URL, headers and JSON that were sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Authentication;
using Loop.Core.Authentication.Auth0;
using Loop.Core.Customers;
using Loop.Core.Exceptions;
using Loop.Core.Http.Extensions;
using Loop.Core.Http.Handlers;
using Loop.Core.Services;
using Loop.Core.Settings;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Loop.Tests.CoreBase
{
    [Collection(nameof(TestDatabase))]
    public class HttpHandlerTests
    {
        /// <summary>
        /// Body defaults to empty, so every stub response has non-null content for the code under
        /// test to read.
        /// </summary>
        private static HttpResponseMessage Status(HttpStatusCode code, string body = "") => new HttpResponseMessage(code) { Content = new StringContent(body) };

        /// <summary>
        /// Only the sign-in domain and client id are set. The token URL asserted below is this
        /// domain plus "/oauth/token".
        /// </summary>
        private static AppConfiguration Configuration() => new AppConfiguration(new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string>
            {
                { "Authentication:Domain", "http://127.0.0.1:5080" },
                { "Authentication:ClientId", "loop-app" },
            }).Build());

        [Fact]
        public async Task RefreshGrantIsPostedToTheTokenRouteAndReadBack()
        {
            // The stub returns this same 200 token response to every request it gets.
            var http = new StubHttpHandler(_ => Status(HttpStatusCode.OK, "{\"access_token\":\"new-access\",\"expires_in\":60}"));
            var client = new Auth0ExtendedClient(new HttpClient(http), Configuration());

            var response = await client.RefreshTokenAsync("refresh-1");

            Assert.Equal("new-access", response.AccessToken);
            Assert.Equal(60, response.ExpiresIn);
            // `Single` asserts the refresh made exactly one request. The tuple gives the request
            // and the body text it carried.
            var (request, body, _) = http.Requests.Single();
            Assert.Equal("http://127.0.0.1:5080/oauth/token", request.RequestUri.ToString());
            // The body is parsed as JSON, so the grant, client id and refresh token are checked as
            // fields, whatever their order or spacing.
            var sent = JObject.Parse(body);
            Assert.Equal("refresh_token", (string)sent["grant_type"]);
            Assert.Equal("loop-app", (string)sent["client_id"]);
            Assert.Equal("refresh-1", (string)sent["refresh_token"]);
        }

        [Fact]
        public async Task ErrorStatusesBecomeRestApiExceptionsWithTheServerText()
        {
            // A 403 with an OAuth-style error body, answered to any request.
            var http = new StubHttpHandler(_ => Status(HttpStatusCode.Forbidden, "{\"error\":\"invalid_grant\"}"));
            var client = new Auth0ExtendedClient(new HttpClient(http), Configuration());

            var exception = await Assert.ThrowsAsync<RestApiException>(() => client.RefreshTokenAsync("expired"));

            Assert.Equal(HttpStatusCode.Forbidden, exception.HttpStatusCode);
            // The exception keeps the server's body text exactly as received.
            Assert.Equal("{\"error\":\"invalid_grant\"}", exception.Content);
        }

        [Fact]
        public async Task SelectedCustomerCodesTravelInOneHeader()
        {
            var storage = new CustomerStorage(TestDatabase.CacheService());
            // Stored as the selected customer, so `CustomerContext` over this storage yields the
            // code "RNT".
            await storage.SetSelectedCustomerAsync(new Customer { Code = "RNT" });
            var http = new StubHttpHandler(_ => Status(HttpStatusCode.OK));
            var client = new HttpClient(new CustomerCodeHandler(new CustomerContext(storage)) { InnerHandler = http });

            using (var request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/x"))
            {
                // A value already on the request before the handler runs.
                request.Headers.TryAddWithoutValidation("customerCodes", "[\"OLD\"]");
                await client.SendAsync(request);
            }

            // Only one header value, holding "RNT" as a JSON array, reaches the server. So the
            // handler replaces the existing "OLD" value instead of adding a second one.
            Assert.Equal("[\"RNT\"]", http.Requests.Single().Request.Headers.GetValues("customerCodes").Single());
        }

        [Fact]
        public async Task StoredRequestValuesAreSentAsHeaders()
        {
            var values = new RequestValuesContainer();
            values.AddValue("x-connection-id", "first");
            // The second value for the same name is added after the first. Only "second" arrives,
            // as a single value.
            values.AddValue("x-connection-id", "second");
            var http = new StubHttpHandler(_ => Status(HttpStatusCode.OK));
            var client = new HttpClient(new CustomHeadersHandler(values) { InnerHandler = http });

            await client.GetAsync("http://127.0.0.1/x");

            Assert.Equal("second", http.Requests.Single().Request.Headers.GetValues("x-connection-id").Single());
        }

        [Fact]
        public async Task ARequestPastItsTimeoutBecomesTimeoutException()
        {
            var slow = new StubHttpHandler(_ => { Thread.Sleep(300); return Status(HttpStatusCode.OK); });
            // Chain: `TimeoutHandler` wraps `DelayHandler` (1000 ms), which wraps the stub
            // (another 300 ms). The 50 ms limit set on the request runs out during the delay, long
            // before a response could come back.
            var client = new HttpClient(new TimeoutHandler { InnerHandler = new DelayHandler(slow) });
            var request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/slow");
            request.SetTimeout(TimeSpan.FromMilliseconds(50));

            // The expected type is `TimeoutException`, not the cancellation exception the delay
            // would raise on its own.
            await Assert.ThrowsAsync<TimeoutException>(() => client.SendAsync(request));
        }

        [Fact]
        public async Task OnlyA401StatusCountsAsUnauthorized()
        {
            var client = new HttpClient(new StubHttpHandler(_ => Status(HttpStatusCode.Unauthorized)));
            // `EnsureSuccessStatusCode` turns the 401 response into an `HttpRequestException`.
            var refused = await Assert.ThrowsAsync<HttpRequestException>(async () => (await client.GetAsync("http://127.0.0.1/x")).EnsureSuccessStatusCode());

            Assert.True(refused.IsUnauthorized());
            Assert.True(new RestApiException(HttpStatusCode.Unauthorized).IsUnauthorized());
            // The message contains "401", but the status is 404, so it does not count.
            Assert.False(new RestApiException(HttpStatusCode.NotFound, "Ward 401 has no rota").IsUnauthorized());
            // "4010" in the text contains "401". A request exception without a 401 status still
            // does not count as unauthorized.
            Assert.False(new HttpRequestException("Connection refused (127.0.0.1:4010)").IsUnauthorized());
        }

        /// <summary>
        /// Holds each request for a second before passing it on, so the outer timeout handler has
        /// time to act.
        /// </summary>
        private class DelayHandler : DelegatingHandler
        {
            public DelayHandler(HttpMessageHandler inner) : base(inner) { }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Takes the cancellation token, so a cancellation from the outer handler ends this
                // wait early instead of after the full second.
                await Task.Delay(1000, cancellationToken);
                return await base.SendAsync(request, cancellationToken);
            }
        }
    }
}
