// Stand-in for the results of Auth0.OidcClient's sign-in calls. Each is an error when Error is set.
using System;
using System.Collections.Generic;
using System.Security.Claims;

namespace Auth0.OidcClient
{
    public class LoginResult
    {
        public bool IsError => Error != null;

        public string Error { get; internal set; }

        public string ErrorDescription { get; internal set; }

        public string AccessToken { get; internal set; }

        public string IdentityToken { get; internal set; }

        public string RefreshToken { get; internal set; }

        public DateTimeOffset AccessTokenExpiration { get; internal set; }

        /// <summary>
        /// The signed-in user, with the claims that the userinfo route returned.
        /// </summary>
        public ClaimsPrincipal User { get; internal set; }
    }

    public class RefreshTokenResult
    {
        public bool IsError => Error != null;

        public string Error { get; internal set; }

        public string ErrorDescription { get; internal set; }

        public string AccessToken { get; internal set; }

        public string IdentityToken { get; internal set; }

        /// <summary>
        /// The new refresh token, or null when the server kept the old one.
        /// </summary>
        public string RefreshToken { get; internal set; }

        public int ExpiresIn { get; internal set; }

        public DateTimeOffset AccessTokenExpiration { get; internal set; }
    }

    public class UserInfoResult
    {
        public bool IsError => Error != null;

        public string Error { get; internal set; }

        public IEnumerable<Claim> Claims { get; internal set; }
    }
}
