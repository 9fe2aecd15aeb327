// Stand-in for Auth0.OidcClient's Auth0Client: sign-in with no browser. There is no login page to
// show, so LoginAsync asks the token route of the sign-in domain (the API stand-in, whose data
// chooses the account) for tokens straight away, then reads the user's claims from its userinfo
// route. The requests, with {Domain} from the options:
//
//   POST {Domain}/oauth/token   Content-Type: application/json
//     sign-in: {"grant_type":"password","client_id":"<ClientId>","scope":"<Scope>", ...extra}
//     refresh: {"grant_type":"refresh_token","client_id":"<ClientId>","refresh_token":"<token>", ...extra}
//     answer:  {"access_token":"...","id_token":"...","refresh_token":"...","token_type":"Bearer","expires_in":86400}
//     refused: any non-2xx status, optionally {"error":"invalid_grant","error_description":"..."}
//   GET {Domain}/userinfo       Authorization: Bearer <access_token>
//     answer:  {"sub":"auth0|1001","name":"Sam Taylor","email":"...", ...}, one claim per field
//              (one per element for an array)
//   GET {Domain}/v2/logout?client_id=<ClientId>[&federated][&extra]   (any answer; 2xx is success)
//
// "...extra" is the extraParameters object of the call: an anonymous object's properties or a
// dictionary's entries, added as fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Auth0.OidcClient
{
    public class Auth0Client : IAuth0Client
    {
        private static readonly HttpClient Http = new HttpClient();

        private readonly Auth0ClientOptions _options;

        /// <summary>
        /// The platform context (the current activity on Android) would host the browser; with no
        /// browser it is not used.
        /// </summary>
        public Auth0Client(Auth0ClientOptions options, object platformContext = null)
        {
            _options = options ?? throw new ArgumentNullException(nameof(options));
        }

        public async Task<LoginResult> LoginAsync(object extraParameters = null, CancellationToken cancellationToken = default)
        {
            var fields = Fields(extraParameters);
            // The stub posts a password grant straight to the token route, whereas
            // Auth0.OidcClient opens a browser for an authorization code sign-in with PKCE, so no
            // login page or user choice takes part here.
            fields["grant_type"] = "password";
            fields["client_id"] = _options.ClientId;
            fields["scope"] = _options.Scope;

            var (token, error) = await PostTokenAsync(fields, cancellationToken).ConfigureAwait(false);
            if (error != null)
            {
                return new LoginResult { Error = error, ErrorDescription = Text(token, "error_description") };
            }

            var accessToken = Text(token, "access_token");
            var userInfo = await GetUserInfoAsync(accessToken, cancellationToken).ConfigureAwait(false);
            if (userInfo.IsError)
            {
                return new LoginResult { Error = userInfo.Error };
            }

            // The tokens are taken as the route sent them, with no check of the ID token's
            // signature, issuer or audience, which the real client performs before it reports
            // success.
            return new LoginResult
            {
                AccessToken = accessToken,
                IdentityToken = Text(token, "id_token"),
                RefreshToken = Text(token, "refresh_token"),
                AccessTokenExpiration = DateTimeOffset.Now.AddSeconds(ExpiresIn(token)),
                User = new ClaimsPrincipal(new ClaimsIdentity(userInfo.Claims, "Auth0", "name", "role"))
            };
        }

        public async Task<bool> LogoutAsync(bool federated = false, object extraParameters = null, CancellationToken cancellationToken = default)
        {
            var fields = Fields(extraParameters);
            fields["client_id"] = _options.ClientId;
            var query = string.Join("&", fields.Select(field => $"{Uri.EscapeDataString(field.Key)}={Uri.EscapeDataString(field.Value ?? string.Empty)}"));
            if (federated)
            {
                query += "&federated";
            }

            // This is a direct HTTP GET, so no browser session is ended; the real client opens
            // this address in the browser instead.
            using var response = await Http.GetAsync(Endpoint("/v2/logout?" + query), cancellationToken).ConfigureAwait(false);
            return response.IsSuccessStatusCode;
        }

        public async Task<RefreshTokenResult> RefreshTokenAsync(string refreshToken, object extraParameters = null, CancellationToken cancellationToken = default)
        {
            var fields = Fields(extraParameters);
            fields["grant_type"] = "refresh_token";
            fields["client_id"] = _options.ClientId;
            fields["refresh_token"] = refreshToken;

            var (token, error) = await PostTokenAsync(fields, cancellationToken).ConfigureAwait(false);
            if (error != null)
            {
                return new RefreshTokenResult { Error = error, ErrorDescription = Text(token, "error_description") };
            }

            var expiresIn = ExpiresIn(token);
            return new RefreshTokenResult
            {
                AccessToken = Text(token, "access_token"),
                IdentityToken = Text(token, "id_token"),
                RefreshToken = Text(token, "refresh_token"),
                ExpiresIn = expiresIn,
                AccessTokenExpiration = DateTimeOffset.Now.AddSeconds(expiresIn)
            };
        }

        public async Task<UserInfoResult> GetUserInfoAsync(string accessToken, CancellationToken cancellationToken = default)
        {
            using var request = new HttpRequestMessage(HttpMethod.Get, Endpoint("/userinfo"));
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            using var response = await Http.SendAsync(request, cancellationToken).ConfigureAwait(false);
            var body = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                return new UserInfoResult { Error = $"userinfo: {(int)response.StatusCode} {response.ReasonPhrase}" };
            }

            var userInfo = Parse(body);
            if (userInfo.ValueKind != JsonValueKind.Object)
            {
                return new UserInfoResult { Error = "userinfo: the answer is no JSON object" };
            }

            var claims = new List<Claim>();
            foreach (var field in userInfo.EnumerateObject())
            {
                var values = field.Value.ValueKind == JsonValueKind.Array ? field.Value.EnumerateArray().ToList() : new List<JsonElement> { field.Value };
                claims.AddRange(values.Select(value => new Claim(field.Name, value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText())));
            }

            return new UserInfoResult { Claims = claims };
        }

        /// <summary>
        /// The token route's answer, and its error: the answer's "error", or the status of a
        /// refusal that gives none.
        /// </summary>
        private async Task<(JsonElement Token, string Error)> PostTokenAsync(Dictionary<string, string> fields, CancellationToken cancellationToken)
        {
            using var content = new StringContent(JsonSerializer.Serialize(fields), Encoding.UTF8, "application/json");
            using var response = await Http.PostAsync(Endpoint("/oauth/token"), content, cancellationToken).ConfigureAwait(false);
            var token = Parse(await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false));
            var error = Text(token, "error") ?? (response.IsSuccessStatusCode ? null : $"{(int)response.StatusCode} {response.ReasonPhrase}");
            return (token, error);
        }

        private Uri Endpoint(string pathAndQuery)
        {
            var domain = _options.Domain.TrimEnd('/');
            return new Uri((domain.Contains("://") ? domain : "https://" + domain) + pathAndQuery);
        }

        private static JsonElement Parse(string body)
        {
            try
            {
                using var json = JsonDocument.Parse(body);
                return json.RootElement.Clone();
            }
            catch (JsonException)
            {
                return default;
            }
        }

        private static string Text(JsonElement json, string name)
            => json.ValueKind == JsonValueKind.Object && json.TryGetProperty(name, out var value) && value.ValueKind != JsonValueKind.Null
                ? (value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText())
                : null;

        private static int ExpiresIn(JsonElement json) => int.TryParse(Text(json, "expires_in"), out var seconds) ? seconds : 0;

        private static Dictionary<string, string> Fields(object extraParameters)
        {
            switch (extraParameters)
            {
                case null:
                    return new Dictionary<string, string>();
                case IDictionary dictionary:
                    return dictionary.Keys.Cast<object>().ToDictionary(key => key.ToString(), key => dictionary[key]?.ToString());
                default:
                    return extraParameters.GetType().GetProperties()
                        .ToDictionary(property => property.Name, property => property.GetValue(extraParameters)?.ToString());
            }
        }
    }
}
