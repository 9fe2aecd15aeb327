/*
 * Contract extending IBaseApiClient that trades a refresh token for new AuthDetails and fetches
 * the latest policy documents for a given culture.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Authentication;
using Loop.Core.Social.Dto;
using Microsoft.Rest;

namespace Loop.Core.Http
{
    public interface ISocialPublicApiClient : IBaseApiClient
    {
        Task<AuthDetails> RefreshTokenAsync(string refreshToken, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Returns one combined terms-and-privacy response, while the next two each return a single
        /// policy as a PolicyResponseDto.
        /// </summary>
        Task<TermsAndPrivacyResponseDto> GetLatestTermsAndPrivacy(string culture, CancellationToken? cancellationToken = null);
        Task<PolicyResponseDto> GetLatestTermsAndConditions(string culture, CancellationToken? cancellationToken = null);
        Task<PolicyResponseDto> GetLatestPrivacyPolicy(string culture, CancellationToken? cancellationToken = null);
    }
}
