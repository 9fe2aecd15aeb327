using System.Threading;
using System.Threading.Tasks;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;

namespace Loop.Core.Authentication
{
    /// <summary>
    /// The sign-in server's client, as the platform provides it (the Auth0 client on Android).
    /// </summary>
    public interface IAuthenticationClient
    {
        Task<LoginResult> LoginAsync(object extraParameters = null, CancellationToken cancellationToken = default);

        Task<BrowserResultType> LogoutAsync(bool federated = false, object extraParameters = null, CancellationToken cancellationToken = default);

        Task<IdentityModel.OidcClient.Results.UserInfoResult> GetUserInfoAsync(string accessToken);
    }
}
