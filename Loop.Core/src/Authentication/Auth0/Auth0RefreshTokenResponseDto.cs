using Newtonsoft.Json;

namespace Loop.Core.Authentication.Auth0
{
    /// <summary>
    /// The sign-in server's answer to a refresh-token grant. The refresh token is only sent when the
    /// server rotates it.
    /// </summary>
    public class Auth0RefreshTokenResponseDto
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("id_token")]
        public string IdToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("scope")]
        public string Scope { get; set; }
    }
}
