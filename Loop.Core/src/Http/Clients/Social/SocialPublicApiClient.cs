/*
 * Calls a public social API through a supplied HttpClient, exchanging a refresh token for new
 * authentication details and fetching the latest terms, privacy policy, or both for a culture.
 * Each method wraps its input and passes it to the GET or POST helpers inherited from
 * BaseApiClient.
 */
namespace Loop.Core.Http.Clients.Social
{
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Loop.Core.Authentication;
    using Loop.Core.Social.Dto;

    public class SocialPublicApiClient : BaseApiClient, ISocialPublicApiClient
    {
        private const string RefreshTokenEndpoint = "Authorization/RefreshToken";

        public SocialPublicApiClient(HttpClient httpClient)
            : base(httpClient)
        {
            // The header goes on the client's defaults, so it applies to every request that
            // HttpClient sends. Building a second client on the same instance adds a duplicate
            // entry.
            HttpClient?.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public async Task<AuthDetails> RefreshTokenAsync(string refreshToken, CancellationToken? cancellationToken = null)
        {
            var dto = new RefreshTokenRequestDto
            {
                RefreshToken = refreshToken,
            };

            // The raw token is wrapped in a DTO because the POST helper takes a typed request
            // body.
            return await PostAsync<RefreshTokenRequestDto, AuthDetails>(RefreshTokenEndpoint, dto, cancellationToken).ConfigureAwait(false);
        }

        public async Task<TermsAndPrivacyResponseDto> GetLatestTermsAndPrivacy(string culture, CancellationToken? cancellationToken = null)
        {
            // The query key comes from nameof(culture), so renaming the parameter changes the key
            // sent to the server.
            return await GetAsync<TermsAndPrivacyResponseDto>("TermsAndPrivacy", cancellationToken, new Dictionary<string, string> {{ nameof(culture), culture }}).ConfigureAwait(false);
        }

        public async Task<PolicyResponseDto> GetLatestTermsAndConditions(string culture, CancellationToken? cancellationToken = null)
        {
            return await GetAsync<PolicyResponseDto>("TermsAndPrivacy/GetTermsAndConditions", cancellationToken, new Dictionary<string, string> {{ nameof(culture), culture }}).ConfigureAwait(false);
        }

        public async Task<PolicyResponseDto> GetLatestPrivacyPolicy(string culture, CancellationToken? cancellationToken = null)
        {
            return await GetAsync<PolicyResponseDto>("TermsAndPrivacy/GetPrivacyPolicy", cancellationToken, new Dictionary<string, string> {{ nameof(culture), culture }}).ConfigureAwait(false);
        }
    }
}
