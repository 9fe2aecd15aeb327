/*
 * Async getters and setters for the access, identity and refresh tokens and for the token
 * expiration. A single synchronous call removes the authentication settings.
 */
using System;
using System.Threading.Tasks;

namespace Loop.Core.Authentication
{
    public interface IAuthenticationStorage
    {
        Task<string> GetAccessTokenAsync();

        Task SetAccessTokenAsync(string accessToken);

        Task<string> GetIdentityTokenAsync();

        Task SetIdentityTokenAsync(string identityToken);

        Task<string> GetRefreshTokenAsync();

        Task SetRefreshTokenAsync(string refreshToken);

        Task<DateTime?> GetTokenExpiration();

        /// <summary>
        /// Takes an integer lifetime rather than a date, while GetTokenExpiration returns a
        /// nullable DateTime.
        /// </summary>
        Task SetTokenExpiration(int expiresIn);

        void RemoveAuthenticationSettings();
    }
}
