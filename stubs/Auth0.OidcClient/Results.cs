// Stand-in for the results of Auth0.OidcClient's sign-in calls. Each is an error when Error is set.
using System;
using System.Collections.Generic;
using System.Security.Claims;

namespace Auth0.OidcClient
{
    public abstract class OidcResult
    {
        public bool IsError => Error != null;

        public string Error { get; internal set; }

        public string ErrorDescription { get; internal set; }
    }

    /// <summary>
    /// The tokens that the token route gave.
    /// </summary>
    public abstract class TokenResult : OidcResult
    {
        public string AccessToken { get; internal set; }

        public string IdentityToken { get; internal set; }

        /// <summary>
        /// Null when the token route gave none (a refresh that keeps the old refresh token).
        /// </summary>
        public string RefreshToken { get; internal set; }

        public DateTimeOffset AccessTokenExpiration { get; internal set; }
    }

    public class LoginResult : TokenResult
    {
        /// <summary>
        /// The signed-in user, with the claims that the userinfo route returned.
        /// </summary>
        public ClaimsPrincipal User { get; internal set; }
    }

    public class RefreshTokenResult : TokenResult
    {
        public int ExpiresIn { get; internal set; }
    }

    public class UserInfoResult : OidcResult
    {
        public IEnumerable<Claim> Claims { get; internal set; }
    }
}
