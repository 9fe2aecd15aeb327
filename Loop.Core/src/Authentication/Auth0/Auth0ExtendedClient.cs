using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Http.Clients;
using Newtonsoft.Json;

namespace Loop.Core.Authentication.Auth0
{
    /// <summary>
    /// Calls the sign-in server's token route directly, outside the sign-in browser flow. Its base
    /// address is the sign-in domain.
    /// </summary>
    public class Auth0ExtendedClient : BaseApiClient, IAuth0ExtendedClient
    {
        private readonly IAppConfiguration _appConfiguration;

        public Auth0ExtendedClient(HttpClient httpClient, IAppConfiguration appConfiguration) : base(httpClient)
        {
            _appConfiguration = appConfiguration;

            if (HttpClient.BaseAddress == null)
            {
                var domain = appConfiguration.Authentication.Domain;
                HttpClient.BaseAddress = new Uri(domain.Contains("://") ? domain : $"https://{domain}");
            }
        }

        /// <summary>
        /// A refused refresh (an expired or revoked refresh token) comes back as RestApiException.
        /// </summary>
        public Task<Auth0RefreshTokenResponseDto> RefreshTokenAsync(string refreshToken, CancellationToken? cancellationToken = null)
        {
            var request = new RefreshTokenRequest
            {
                ClientId = _appConfiguration.Authentication.ClientId,
                RefreshToken = refreshToken
            };

            return PostAsync<RefreshTokenRequest, Auth0RefreshTokenResponseDto>("oauth/token", request, cancellationToken);
        }

        private class RefreshTokenRequest
        {
            [JsonProperty("grant_type")]
            public string GrantType { get; } = "refresh_token";

            [JsonProperty("client_id")]
            public string ClientId { get; set; }

            [JsonProperty("refresh_token")]
            public string RefreshToken { get; set; }
        }
    }
}
