// Stand-in for Auth0.OidcClient's IAuth0Client: the sign-in calls of Auth0Client, for an app
// interface (such as one that Auth0Client's subclass implements) to take over.
using System.Threading;
using System.Threading.Tasks;

namespace Auth0.OidcClient
{
    public interface IAuth0Client
    {
        Task<LoginResult> LoginAsync(object extraParameters = null, CancellationToken cancellationToken = default);

        Task<bool> LogoutAsync(bool federated = false, object extraParameters = null, CancellationToken cancellationToken = default);

        Task<RefreshTokenResult> RefreshTokenAsync(string refreshToken, object extraParameters = null, CancellationToken cancellationToken = default);

        Task<UserInfoResult> GetUserInfoAsync(string accessToken, CancellationToken cancellationToken = default);
    }
}
