/*
 * Drives AuthorizationHandler through a real HttpClient whose inner handler is a StubHttpHandler,
 * with in-memory fakes for the token store, the refresher and the logout handler. The Refresher
 * writes each new token into the same TokenStore the handler reads. So the Authorization headers
 * the stub records show which token every attempt carried. The tests expect a 401 to be retried
 * with a refreshed token, a logout to be forced after repeated 401s, and no request at all when no
 * token is stored.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Authentication;
using Loop.Core.Http.Handlers;
using Xunit;

namespace Loop.Tests.CoreBase
{
    public class AuthorizationHandlerTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the stored token and the forced-logout
        /// count start empty in every test.
        /// </summary>
        private readonly TokenStore _tokens = new TokenStore();
        private readonly Logout _logout = new Logout();

        /// <summary>
        /// Responses answer requests in the order given, and the last one keeps answering every
        /// later request.
        /// </summary>
        private (HttpClient Client, StubHttpHandler Server) Client(params Func<HttpRequestMessage, HttpResponseMessage>[] responses)
        {
            var server = new StubHttpHandler(responses);
            // The refresher and the handler share _tokens, so a refresh changes the token the next
            // attempt sends.
            var handler = new AuthorizationHandler(new Refresher(_tokens), _tokens, _logout) { InnerHandler = server };
            return (new HttpClient(handler), server);
        }

        [Fact]
        public async Task A401IsRetriedWithTheRefreshedToken()
        {
            _tokens.AccessToken = "old";
            // One 401 and then OK, so the handler must refresh once and retry.
            var (client, server) = Client(_ => new HttpResponseMessage(HttpStatusCode.Unauthorized), _ => new HttpResponseMessage(HttpStatusCode.OK));

            var response = await client.GetAsync("http://127.0.0.1/social/profile");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // The retry carries refreshed-1 because the refresher's counter starts at zero and is
            // incremented before use.
            Assert.Equal(new[] { "Bearer old", "Bearer refreshed-1" }, server.Requests.Select(x => x.Authorization));
            Assert.Equal(0, _logout.Forced);
        }

        [Fact]
        public async Task StillUnauthorizedAfterTwoRefreshesForcesLogout()
        {
            _tokens.AccessToken = "old";
            // The single 401 answers every attempt, the original and the retries alike.
            var (client, server) = Client(_ => new HttpResponseMessage(HttpStatusCode.Unauthorized));

            var response = await client.GetAsync("http://127.0.0.1/social/profile");

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
            // This body comes from the handler itself, since the stub's 401 carries no content.
            Assert.Equal("No access token available", await response.Content.ReadAsStringAsync());
            // Three requests: the original plus one retry after each of the two refreshes.
            Assert.Equal(3, server.Requests.Count);
            Assert.Equal(1, _logout.Forced);
        }

        [Fact]
        public async Task NoStoredTokenForcesLogoutWithoutCallingTheServer()
        {
            // No AccessToken is set, so GetAccessTokenAsync returns null.
            var (client, server) = Client(_ => new HttpResponseMessage(HttpStatusCode.OK));

            var response = await client.GetAsync("http://127.0.0.1/social/profile");

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
            Assert.Empty(server.Requests);
            Assert.Equal(1, _logout.Forced);
        }

        /// <summary>
        /// Keeps only the access token. The identity, refresh and expiration members return null or
        /// do nothing, and RemoveAuthenticationSettings clears the access token.
        /// </summary>
        private class TokenStore : IAuthenticationStorage
        {
            public string AccessToken;
            public Task<string> GetAccessTokenAsync() => Task.FromResult(AccessToken);
            public Task SetAccessTokenAsync(string accessToken) { AccessToken = accessToken; return Task.CompletedTask; }
            public Task<string> GetIdentityTokenAsync() => Task.FromResult<string>(null);
            public Task SetIdentityTokenAsync(string identityToken) => Task.CompletedTask;
            public Task<string> GetRefreshTokenAsync() => Task.FromResult<string>(null);
            public Task SetRefreshTokenAsync(string refreshToken) => Task.CompletedTask;
            public Task<DateTime?> GetTokenExpiration() => Task.FromResult<DateTime?>(null);
            public Task SetTokenExpiration(int expiresIn) => Task.CompletedTask;
            public void RemoveAuthenticationSettings() => AccessToken = null;
        }

        /// <summary>
        /// Only RefreshTokenIfRequiredAsync works. Every other member throws NotSupportedException,
        /// so a test fails if the handler calls any of them.
        /// </summary>
        private class Refresher : IAuthenticationService
        {
            private readonly TokenStore _tokens;
            private int _refreshes;
            public Refresher(TokenStore tokens) => _tokens = tokens;

            public async Task<string> RefreshTokenIfRequiredAsync(CancellationToken? cancellationToken = null)
            {
                // Tokens come out as refreshed-1, refreshed-2 and so on, one per call.
                await _tokens.SetAccessTokenAsync($"refreshed-{++_refreshes}");
                return _tokens.AccessToken;
            }

            public Task<bool> HasAuthorizationTokens() => throw new NotSupportedException();
            public Task<bool> HasAccessTokenExpired() => throw new NotSupportedException();
            public Task<AuthenticationResult> SignUpAsync(CancellationToken? cancellationToken = null) => throw new NotSupportedException();
            public Task<AuthenticationResult> LoginAsync(bool forceNewSession = false, CancellationToken? cancellationToken = null, bool storeAuthentication = true, bool challengeMfa = false) => throw new NotSupportedException();
            public Task<bool> LogoutAsync(CancellationToken? cancellationToken = null) => throw new NotSupportedException();
            public Task<string> RefreshTokenAsync(CancellationToken? cancellationToken = null) => throw new NotSupportedException();
            public Task<UserInfoResult> GetUserInfoAsync(CancellationToken? cancellationToken = null) => throw new NotSupportedException();
        }

        /// <summary>
        /// Counts ForceLogoutAsync calls only; LogoutAsync is not counted.
        /// </summary>
        private class Logout : ILogoutHandler
        {
            public int Forced;
            public Task LogoutAsync() => Task.CompletedTask;
            public Task ForceLogoutAsync() { Forced++; return Task.CompletedTask; }
        }
    }
}
