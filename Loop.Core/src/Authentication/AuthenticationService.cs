/*
 * Wraps an interactive sign-in client and a direct token-endpoint client, and the authentication
 * storage is the state they share. Sign-up and sign-in both go through AuthenticateAsync. It adds
 * the configured audience, runs the interactive login and, unless told not to, stores the three
 * tokens and the expiry. RefreshTokenIfRequiredAsync reads the stored expiry and either returns
 * the stored access token or calls RefreshTokenAsync, which trades the stored refresh token for
 * new tokens and writes them back. Sign-out clears the storage only after the client's logout has
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Authentication.Auth0;
using Loop.Core.Exceptions;

namespace Loop.Core.Authentication
{
    /// <summary>
    /// Signs the user in and out through the sign-in client, keeps the tokens in the
    /// authentication storage and refreshes the access token with the stored refresh token.
    /// </summary>
    public class AuthenticationService : IAuthenticationService
    {
        /// <summary>
        /// The claim type whose values GetUserInfoAsync returns as the organisation list.
        /// </summary>
        private const string OrganizationsClaimType = "organizations";

        private readonly IAuthenticationClient _authenticationClient;
        private readonly IAuth0ExtendedClient _auth0ExtendedClient;
        private readonly IAuthenticationStorage _authenticationStorage;
        private readonly IAppConfiguration _appConfiguration;

        public AuthenticationService(
            IAuthenticationClient authenticationClient,
            IAuth0ExtendedClient auth0ExtendedClient,
            IAuthenticationStorage authenticationStorage,
            IAppConfiguration appConfiguration)
        {
            _authenticationClient = authenticationClient;
            _auth0ExtendedClient = auth0ExtendedClient;
            _authenticationStorage = authenticationStorage;
            _appConfiguration = appConfiguration;
        }

        public async Task<bool> HasAuthorizationTokens()
        {
            // All three tokens must be non-blank, and && stops reading storage at the first blank
            // one.
            return !string.IsNullOrWhiteSpace(await _authenticationStorage.GetAccessTokenAsync().ConfigureAwait(false))
                   && !string.IsNullOrWhiteSpace(await _authenticationStorage.GetIdentityTokenAsync().ConfigureAwait(false))
                   && !string.IsNullOrWhiteSpace(await _authenticationStorage.GetRefreshTokenAsync().ConfigureAwait(false));
        }

        /// <summary>
        /// A token whose expiry was never stored counts as expired.
        /// </summary>
        public async Task<bool> HasAccessTokenExpired()
        {
            var expiration = await _authenticationStorage.GetTokenExpiration().ConfigureAwait(false);
            // An expiry exactly equal to now already counts as expired; the stored value is
            // compared against UtcNow.
            return expiration == null || expiration.Value <= DateTime.UtcNow;
        }

        public Task<AuthenticationResult> SignUpAsync(CancellationToken? cancellationToken = null)
        {
            // screen_hint=signup asks the sign-in page for its sign-up screen, and the tokens are
            // always stored.
            return AuthenticateAsync(new Dictionary<string, string> { { "screen_hint", "signup" } }, cancellationToken, true);
        }

        public Task<AuthenticationResult> LoginAsync(bool forceNewSession = false, CancellationToken? cancellationToken = null, bool storeAuthentication = true, bool challengeMfa = false)
        {
            var extraParameters = new Dictionary<string, string>();
            // prompt=login makes the server ask for credentials again even while a session is
            // live; forcing a new session and challenging MFA both send this same parameter.
            if (forceNewSession || challengeMfa)
            {
                extraParameters["prompt"] = "login";
            }

            return AuthenticateAsync(extraParameters, cancellationToken, storeAuthentication);
        }

        public async Task<bool> LogoutAsync(CancellationToken? cancellationToken = null)
        {
            await _authenticationClient.LogoutAsync(cancellationToken: cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
            // Storage is cleared only after the client logout finishes, so if that logout throws,
            // the tokens stay stored.
            _authenticationStorage.RemoveAuthenticationSettings();
            // The result is true whenever the method returns, because failures surface as
            // exceptions.
            return true;
        }

        /// <summary>
        /// Throws InvalidAuthTokenException when there is no refresh token or the sign-in server
        /// refuses it, so the caller can sign the user out.
        /// </summary>
        public async Task<string> RefreshTokenAsync(CancellationToken? cancellationToken = null)
        {
            var refreshToken = await _authenticationStorage.GetRefreshTokenAsync().ConfigureAwait(false);
            if (string.IsNullOrWhiteSpace(refreshToken))
            {
                throw new InvalidAuthTokenException("No refresh token stored");
            }

            Auth0RefreshTokenResponseDto response;
            try
            {
                // Only RestApiException is turned into InvalidAuthTokenException; network errors
                // and cancellation propagate unchanged.
                response = await _auth0ExtendedClient.RefreshTokenAsync(refreshToken, cancellationToken).ConfigureAwait(false);
            }
            catch (RestApiException ex)
            {
                throw new InvalidAuthTokenException(ex);
            }

            // A null response or a blank access token is treated the same as a refused refresh.
            if (string.IsNullOrWhiteSpace(response?.AccessToken))
            {
                throw new InvalidAuthTokenException("The refresh gave no access token");
            }

            await _authenticationStorage.SetAccessTokenAsync(response.AccessToken).ConfigureAwait(false);
            // ExpiresIn counts seconds from now, the same unit AuthenticateAsync stores; for
            // example, 3600 means one hour ahead.
            await _authenticationStorage.SetTokenExpiration(response.ExpiresIn).ConfigureAwait(false);
            // The identity and refresh tokens are optional in the response, and an absent one
            // leaves the stored value in place, so a refresh token the server did not rotate keeps
            // working.
            if (!string.IsNullOrWhiteSpace(response.IdToken))
            {
                await _authenticationStorage.SetIdentityTokenAsync(response.IdToken).ConfigureAwait(false);
            }

            if (!string.IsNullOrWhiteSpace(response.RefreshToken))
            {
                await _authenticationStorage.SetRefreshTokenAsync(response.RefreshToken).ConfigureAwait(false);
            }

            return response.AccessToken;
        }

        public async Task<string> RefreshTokenIfRequiredAsync(CancellationToken? cancellationToken = null)
        {
            // This check runs on every call; a missing expiry forces a refresh, which throws if no
            // refresh token is stored.
            if (await HasAccessTokenExpired().ConfigureAwait(false))
            {
                return await RefreshTokenAsync(cancellationToken).ConfigureAwait(false);
            }

            return await _authenticationStorage.GetAccessTokenAsync().ConfigureAwait(false);
        }

        public async Task<UserInfoResult> GetUserInfoAsync(CancellationToken? cancellationToken = null)
        {
            var accessToken = await _authenticationStorage.GetAccessTokenAsync().ConfigureAwait(false);
            // Uses the stored access token as it is, without refreshing it first.
            var userInfo = await _authenticationClient.GetUserInfoAsync(accessToken).ConfigureAwait(false);

            if (userInfo.IsError)
            {
                // On error, Organizations stays unset.
                return new UserInfoResult { IsError = true, Error = userInfo.Error };
            }

            // Collects every organizations claim. The list is null rather than empty when there is
            // no such claim, and it is also null when Claims is null.
            var organizations = userInfo.Claims?.Where(claim => claim.Type == OrganizationsClaimType).Select(claim => claim.Value).ToList();
            return new UserInfoResult { Organizations = organizations?.Any() == true ? organizations : null };
        }

        private async Task<AuthenticationResult> AuthenticateAsync(Dictionary<string, string> extraParameters, CancellationToken? cancellationToken, bool storeAuthentication)
        {
            // The audience is added only when it is configured, and it goes into the caller's
            // dictionary, which each public method creates fresh.
            if (!string.IsNullOrWhiteSpace(_appConfiguration.Authentication.Audience))
            {
                extraParameters["audience"] = _appConfiguration.Authentication.Audience;
            }

            var loginResult = await _authenticationClient.LoginAsync(extraParameters, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

            if (loginResult.IsError)
            {
                // Errors return early, so nothing is stored and AuthDetails stays null.
                return new AuthenticationResult { IsError = true, Error = loginResult.Error };
            }

            var authDetails = new AuthDetails
            {
                AccessToken = loginResult.AccessToken,
                IdentityToken = loginResult.IdentityToken,
                RefreshToken = loginResult.RefreshToken
            };

            // When storeAuthentication is false, as CanDeleteAccountCommandHandler passes it, the
            // tokens are returned while storage keeps the previous session.
            if (storeAuthentication)
            {
                await _authenticationStorage.SetAccessTokenAsync(authDetails.AccessToken).ConfigureAwait(false);
                await _authenticationStorage.SetIdentityTokenAsync(authDetails.IdentityToken).ConfigureAwait(false);
                await _authenticationStorage.SetRefreshTokenAsync(authDetails.RefreshToken).ConfigureAwait(false);
                // The absolute expiry is turned into seconds from now and cast down: an expiry
                // 3600.7 seconds ahead stores 3600, and a past expiry gives a negative count.
                await _authenticationStorage.SetTokenExpiration((int)(loginResult.AccessTokenExpiration - DateTimeOffset.UtcNow).TotalSeconds).ConfigureAwait(false);
            }

            // Returned whether or not the tokens were stored.
            return new AuthenticationResult { AuthDetails = authDetails };
        }
    }
}
