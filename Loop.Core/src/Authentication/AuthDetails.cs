/*
 * Holds the access, identity and refresh token strings together.
 */
namespace Loop.Core.Authentication
{
    public class AuthDetails
    {
        public string AccessToken { get; set; }
        public string IdentityToken { get; set; }
        public string RefreshToken { get; set; }
    }
}
