/*
 * Tests token refresh and token storage in AuthenticationService against an HTTP handler that
 * answers every request with one fixed status and body and records each request. Each test has its
 * own in-memory settings and secure storage behind AuthenticationStorage. The service reads the
 * refresh token from that storage and writes the renewed token and expiry back to it. A refresh
 * reaches the server only once the stored expiry has passed and a refresh token exists; a refusal
 * or a missing token surfaces as InvalidAuthTokenException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Authentication;
using Loop.Core.Authentication.Auth0;
using Loop.Core.Exceptions;
using Loop.Core.Settings;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Loop.Tests.CoreBase
{
    public class AuthenticationServiceTests
    {
        private readonly Loop.Tests.App.MemorySettings _settings = new Loop.Tests.App.MemorySettings();
        private readonly AuthenticationStorage _storage;

        public AuthenticationServiceTests()
        {
            _storage = new AuthenticationStorage(new MemorySecureStorage(), _settings);
        }

        /// <summary>
        /// Builds the service on an in-memory configuration with a sign-in domain and client id,
        /// and returns the handler so a test can read the requests sent. Every request gets the
        /// given status and body.
        /// </summary>
        private (AuthenticationService Service, StubHttpHandler Server) Service(HttpStatusCode status, string body)
        {
            var configuration = new AppConfiguration(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                { "Authentication:Domain", "http://127.0.0.1:5080" },
                { "Authentication:ClientId", "loop-app" },
            }).Build());
            var server = new StubHttpHandler(_ => new HttpResponseMessage(status) { Content = new StringContent(body) });
            var service = new AuthenticationService(null, new Auth0ExtendedClient(new HttpClient(server), configuration), _storage, configuration);
            return (service, server);
        }

        [Fact]
        public async Task AnExpiredTokenIsRefreshedAndStored()
        {
            await _storage.SetAccessTokenAsync("old-access");
            await _storage.SetIdentityTokenAsync("id");
            await _storage.SetRefreshTokenAsync("refresh-1");
            // A negative value stores an expiry that has already passed, as HasAccessTokenExpired
            // confirms below.
            await _storage.SetTokenExpiration(-60);
            var (service, server) = Service(HttpStatusCode.OK, "{\"access_token\":\"new-access\",\"id_token\":\"new-id\",\"expires_in\":3600}");

            Assert.True(await service.HasAccessTokenExpired());
            var token = await service.RefreshTokenIfRequiredAsync();

            Assert.Equal("new-access", token);
            // The request sends the stored refresh token. The response carries no refresh_token,
            // so the stored one is kept for the next refresh.
            Assert.Equal("refresh-1", (string)JObject.Parse(server.Requests.Single().Body)["refresh_token"]);
            Assert.Equal("new-access", await _storage.GetAccessTokenAsync());
            Assert.Equal("refresh-1", await _storage.GetRefreshTokenAsync());
            // The response's expires_in of 3600 is stored, so the new token no longer counts as
            // expired.
            Assert.False(await service.HasAccessTokenExpired());
            Assert.True(await service.HasAuthorizationTokens());

            // With a fresh token, a second call returns the stored token without another request,
            // as the single recorded request shows.
            Assert.Equal("new-access", await service.RefreshTokenIfRequiredAsync());
            Assert.Single(server.Requests);
        }

        [Fact]
        public async Task ARefusedOrMissingRefreshTokenIsAnInvalidAuthToken()
        {
            var (service, server) = Service(HttpStatusCode.Forbidden, "{\"error\":\"invalid_grant\"}");

            // No refresh token is stored yet, so the service throws before sending anything.
            await Assert.ThrowsAsync<InvalidAuthTokenException>(() => service.RefreshTokenIfRequiredAsync());
            Assert.Empty(server.Requests);

            await _storage.SetRefreshTokenAsync("revoked");
            // Once a token is stored, the server's 403 is wrapped: a RestApiException carrying
            // that status becomes the inner exception.
            var refused = await Assert.ThrowsAsync<InvalidAuthTokenException>(() => service.RefreshTokenAsync());
            Assert.Equal(HttpStatusCode.Forbidden, Assert.IsType<RestApiException>(refused.InnerException).HttpStatusCode);
        }

        [Fact]
        public async Task RemovingTheSettingsForgetsTokensAndExpiry()
        {
            await _storage.SetAccessTokenAsync("access");
            await _storage.SetTokenExpiration(3600);

            // Removal runs synchronously and clears both the token and the expiry, so later reads
            // return null.
            _storage.RemoveAuthenticationSettings();

            Assert.Null(await _storage.GetAccessTokenAsync());
            Assert.Null(await _storage.GetTokenExpiration());
        }
    }
}
