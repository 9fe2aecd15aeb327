/*
 * Keeps the sign-in tokens and their expiry across app runs. The access, identity and refresh
 * tokens each go into secure storage under their own fixed key. The expiry goes into the settings,
 * inside a named group of its own. It is stored as an absolute UTC time, worked out when it is
 * saved. RemoveAuthenticationSettings undoes all four.
 */
using System;
using System.Threading.Tasks;
using Loop.Core.Abstractions;

namespace Loop.Core.Authentication
{
    /// <summary>
    /// Keeps the tokens in secure storage and their expiry, as a UTC date, in the settings.
    /// </summary>
    public class AuthenticationStorage : IAuthenticationStorage
    {
        private const string AccessTokenKey = "auth_access_token";
        private const string IdentityTokenKey = "auth_identity_token";
        private const string RefreshTokenKey = "auth_refresh_token";
        private const string TokenExpirationKey = "auth_token_expiration";
        /// <summary>
        /// This is the name of the settings group that holds the expiry, so ClearAll on it drops
        /// everything saved in that group.
        /// </summary>
        private const string AuthenticationSharedName = "authentication_settings";

        private readonly ISecureStorageService _secureStorageService;
        private readonly ISettingsService _settingsService;

        public AuthenticationStorage(ISecureStorageService secureStorageService, ISettingsService settingsService)
        {
            _secureStorageService = secureStorageService;
            _settingsService = settingsService;
        }

        public Task<string> GetAccessTokenAsync() => _secureStorageService.GetAsync(AccessTokenKey);

        public Task SetAccessTokenAsync(string accessToken) => _secureStorageService.SetAsync(AccessTokenKey, accessToken);

        public Task<string> GetIdentityTokenAsync() => _secureStorageService.GetAsync(IdentityTokenKey);

        public Task SetIdentityTokenAsync(string identityToken) => _secureStorageService.SetAsync(IdentityTokenKey, identityToken);

        public Task<string> GetRefreshTokenAsync() => _secureStorageService.GetAsync(RefreshTokenKey);

        public Task SetRefreshTokenAsync(string refreshToken) => _secureStorageService.SetAsync(RefreshTokenKey, refreshToken);

        public Task<DateTime?> GetTokenExpiration()
        {
            DateTime? expiration = null;
            // Without this check a missing expiry would come back as the DateTime.MinValue
            // default. With it, the caller gets null when no expiry was ever saved or after the
            // settings were cleared.
            if (_settingsService.ContainsKey(TokenExpirationKey, AuthenticationSharedName))
            {
                expiration = _settingsService.Get(TokenExpirationKey, DateTime.MinValue, AuthenticationSharedName);
            }

            return Task.FromResult(expiration);
        }

        public Task SetTokenExpiration(int expiresIn)
        {
            // The expiry is turned from a relative count into a fixed point in time. For example,
            // expiresIn 3600 saved at 10:00 UTC is stored as 11:00 UTC.
            _settingsService.Set(TokenExpirationKey, DateTime.UtcNow.AddSeconds(expiresIn), AuthenticationSharedName);
            return Task.CompletedTask;
        }

        public void RemoveAuthenticationSettings()
        {
            _secureStorageService.Remove(AccessTokenKey);
            _secureStorageService.Remove(IdentityTokenKey);
            _secureStorageService.Remove(RefreshTokenKey);
            _settingsService.ClearAll(AuthenticationSharedName);
        }
    }
}
