/*
 * Auth0 OIDC client for Android whose domain, client id and scope come from the Authentication
 * section of the app configuration. It binds to whichever activity Xamarin.Essentials reports as
 * current when the instance is constructed.
 */
using Auth0.OidcClient;
using Loop.Core.Abstractions;
using Loop.Core.Authentication;
using Xamarin.Essentials;

namespace Loop.Droid.Services
{
    public class AuthenticationClient : Auth0Client, IAuthenticationClient
    {
        public AuthenticationClient(IAppConfiguration appConfiguration) : base(CreateAuth0ClientOptions(appConfiguration), Platform.CurrentActivity)
        {

        }

        private static Auth0ClientOptions CreateAuth0ClientOptions(IAppConfiguration appConfiguration)
            => new()
            {
                Domain = appConfiguration.Authentication.Domain,
                ClientId = appConfiguration.Authentication.ClientId,
                Scope = appConfiguration.Authentication.Scope
            };
    }
}
