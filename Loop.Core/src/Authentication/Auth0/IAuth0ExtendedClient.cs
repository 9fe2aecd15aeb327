/*
 * Extends the base API client with an async call that trades a refresh token for an Auth0
 * refresh-token response.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;

namespace Loop.Core.Authentication.Auth0
{
    public interface IAuth0ExtendedClient : IBaseApiClient
    {
        Task<Auth0RefreshTokenResponseDto> RefreshTokenAsync(string refreshToken, CancellationToken? cancellationToken = null);
    }
}
