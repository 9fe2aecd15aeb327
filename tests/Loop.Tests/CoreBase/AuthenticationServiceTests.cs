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
        private readonly MemoryStores _stores = new MemoryStores();
        private readonly AuthenticationStorage _storage;

        public AuthenticationServiceTests()
        {
            _storage = new AuthenticationStorage(_stores, _stores);
        }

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
            await _storage.SetTokenExpiration(-60);
            var (service, server) = Service(HttpStatusCode.OK, "{\"access_token\":\"new-access\",\"id_token\":\"new-id\",\"expires_in\":3600}");

            Assert.True(await service.HasAccessTokenExpired());
            var token = await service.RefreshTokenIfRequiredAsync();

            Assert.Equal("new-access", token);
            Assert.Equal("refresh-1", (string)JObject.Parse(server.Requests.Single().Body)["refresh_token"]);
            Assert.Equal("new-access", await _storage.GetAccessTokenAsync());
            Assert.Equal("refresh-1", await _storage.GetRefreshTokenAsync());
            Assert.False(await service.HasAccessTokenExpired());
            Assert.True(await service.HasAuthorizationTokens());

            Assert.Equal("new-access", await service.RefreshTokenIfRequiredAsync());
            Assert.Single(server.Requests);
        }

        [Fact]
        public async Task ARefusedOrMissingRefreshTokenIsAnInvalidAuthToken()
        {
            var (service, server) = Service(HttpStatusCode.Forbidden, "{\"error\":\"invalid_grant\"}");

            await Assert.ThrowsAsync<InvalidAuthTokenException>(() => service.RefreshTokenIfRequiredAsync());
            Assert.Empty(server.Requests);

            await _storage.SetRefreshTokenAsync("revoked");
            var refused = await Assert.ThrowsAsync<InvalidAuthTokenException>(() => service.RefreshTokenAsync());
            Assert.Equal(HttpStatusCode.Forbidden, Assert.IsType<RestApiException>(refused.InnerException).HttpStatusCode);
        }

        [Fact]
        public async Task RemovingTheSettingsForgetsTokensAndExpiry()
        {
            await _storage.SetAccessTokenAsync("access");
            await _storage.SetTokenExpiration(3600);

            _storage.RemoveAuthenticationSettings();

            Assert.Null(await _storage.GetAccessTokenAsync());
            Assert.Null(await _storage.GetTokenExpiration());
        }

        /// <summary>
        /// Secure storage and settings kept in memory.
        /// </summary>
        private class MemoryStores : ISecureStorageService, ISettingsService
        {
            private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

            public Task<string> GetAsync(string key) => Task.FromResult(_values.TryGetValue(key, out var value) ? (string)value : null);
            public Task SetAsync(string key, string value) { _values[key] = value; return Task.CompletedTask; }
            public bool Remove(string key) => _values.Remove(key);
            public void RemoveAll() => _values.Clear();

            public bool ContainsKey(string key, string sharedName = "") => _values.ContainsKey(sharedName + key);
            public void ClearAll(string sharedName = "") { foreach (var key in _values.Keys.Where(k => k.StartsWith(sharedName)).ToList()) _values.Remove(key); }
            public void Remove(string key, string sharedName = "") => _values.Remove(sharedName + key);
            public DateTime Get(string key, DateTime defaultValue, string sharedName = "") => _values.TryGetValue(sharedName + key, out var value) ? (DateTime)value : defaultValue;
            public void Set(string key, DateTime value, string sharedName = "") => _values[sharedName + key] = value;
            public string Get(string key, string defaultValue = "", string sharedName = "") => throw new NotSupportedException();
            public bool Get(string key, bool defaultValue = false, string sharedName = "") => throw new NotSupportedException();
            public int Get(string key, int defaultValue = -1, string sharedName = "") => throw new NotSupportedException();
            public double Get(string key, double defaultValue = -1, string sharedName = "") => throw new NotSupportedException();
            public float Get(string key, float defaultValue = -1f, string sharedName = "") => throw new NotSupportedException();
            public long Get(string key, long defaultValue = -1L, string sharedName = "") => throw new NotSupportedException();
            public void Set(string key, string value, string sharedName = "") => throw new NotSupportedException();
            public void Set(string key, bool value, string sharedName = "") => throw new NotSupportedException();
            public void Set(string key, int value, string sharedName = "") => throw new NotSupportedException();
            public void Set(string key, double value, string sharedName = "") => throw new NotSupportedException();
            public void Set(string key, float value, string sharedName = "") => throw new NotSupportedException();
            public void Set(string key, long value, string sharedName = "") => throw new NotSupportedException();
        }
    }
}
