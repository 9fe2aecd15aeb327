using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Authentication
{
    public interface IAuthenticationService
    {
        /// <summary>
        /// Checks whether all authentication tokens exist.
        /// </summary>
        Task<bool> HasAuthorizationTokens();

        /// <summary>
        /// Checks whether authentication tokens have expired.
        /// </summary>
        Task<bool> HasAccessTokenExpired();

        /// <summary>
        /// Sign up a new user.
        /// </summary>
        Task<AuthenticationResult> SignUpAsync(CancellationToken? cancellationToken = null);

        /// <summary>
        /// Logs in an existing user in the application.
        /// </summary>
        /// <param name="forceNewSession">When enabled user will always be asked for credentials.</param>
        /// <param name="storeAuthentication">Whether to store authentication settings before returning.</param>
        Task<AuthenticationResult> LoginAsync(bool forceNewSession = false, CancellationToken? cancellationToken = null, bool storeAuthentication = true, bool challengeMfa = false);

        /// <summary>
        /// Logs out user by deleting all authentication settings.
        /// </summary>
        Task<bool> LogoutAsync(CancellationToken? cancellationToken = null);

        /// <summary>
        /// Refreshes an access token using previously stored refresh token.
        /// </summary>
        Task<string> RefreshTokenAsync(CancellationToken? cancellationToken = null);

        /// <summary>
        /// Refresh an access token if it has expired.
        /// </summary>
        Task<string> RefreshTokenIfRequiredAsync(CancellationToken? cancellationToken = null);

        /// <summary>
        /// Retrieves user information from auth server.
        /// </summary>
        Task<UserInfoResult> GetUserInfoAsync(CancellationToken? cancellationToken = null);
    }
}
