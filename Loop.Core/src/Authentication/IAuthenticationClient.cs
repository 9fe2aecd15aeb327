using Auth0.OidcClient;

namespace Loop.Core.Authentication
{
    /// <summary>
    /// The sign-in server's client, as the platform provides it (the Auth0 client on Android).
    /// </summary>
    public interface IAuthenticationClient : IAuth0Client
    {
    }
}
