using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Authentication;
using Loop.Core.Exceptions;
using Loop.Core.Http.Policies;

namespace Loop.Core.Http.Handlers
{
    /// <summary>
    /// Adds the bearer token, refreshes it on a 401 and retries. If the call is still unauthorized,
    /// or no token is stored, it forces a logout and returns a made-up 401 instead of throwing.
    /// </summary>
    public class AuthorizationHandler : DelegatingHandler
    {
        private readonly IAuthenticationService _authenticationService;
        private readonly IAuthenticationStorage _authenticationStorage;
        private readonly ILogoutHandler _logoutHandler;

        public AuthorizationHandler(
            IAuthenticationService authenticationService,
            IAuthenticationStorage authenticationStorage,
            ILogoutHandler logoutHandler)
        {
            _authenticationService = authenticationService;
            _authenticationStorage = authenticationStorage;
            _logoutHandler = logoutHandler;
        }

        /// <summary>
        /// Sending requests in the handler will create a new instance of the pipeline, which will not include handlers in the outer HttpClient instance.
        /// This is ok for now as we only use the Auth0 endpoints for token refreshing and don't require any out custom header instances.
        /// For large scale use, we may need to create a "utility request provider" that builds out the requests with access to the same outer HttpClients headers
        /// </summary>
        protected override async Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            try
            {
                var accessToken = await _authenticationStorage.GetAccessTokenAsync().ConfigureAwait(false);

                // A missing or blank stored token means the user can't be authorized. This goes
                // straight to logout without trying a refresh.
                if (string.IsNullOrWhiteSpace(accessToken))
                {
                    throw new InvalidAuthTokenException();
                }

                AddAuthorizationHeader(request, accessToken);

                // The refresh callback changes the same request's Authorization header, so the
                // next attempt picks up the new token.
                var policy = Policies.Policies.GetAuthorizationRetryPolicy(() => RefreshAuthorizationAsync(request, cancellationToken));
                // The same HttpRequestMessage is resent on each retry. Content that can't be sent
                // twice may fail on the second attempt.
                var response = await policy.ExecuteAsync(async (token) =>
                {
                    return await base.SendAsync(request, token).ConfigureAwait(false);
                }, cancellationToken).ConfigureAwait(false);

                // If after the retires the response is still unauthorized,
                // before the CustomerCodeHandler kills the operation and returns OperationCancelledException
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return await ExitAppAsync().ConfigureAwait(false);
                }

                return response;
            }
            catch (InvalidAuthTokenException)
            {
                return await ExitAppAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The refresh result is used as given. A null or empty token is put into the header
        /// without any check.
        /// </summary>
        private async Task RefreshAuthorizationAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var accessToken = await _authenticationService
                                    .RefreshTokenIfRequiredAsync(cancellationToken)
                                    .ConfigureAwait(false);

            AddAuthorizationHeader(request, accessToken);
        }

        private static void AddAuthorizationHeader(
            HttpRequestMessage request,
            string accessToken)
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
        }

        /// <summary>
        /// Callers get a 401 whose body text marks it as produced locally and not by the server.
        /// </summary>
        private async Task<HttpResponseMessage> ExitAppAsync()
        {
            await _logoutHandler.ForceLogoutAsync().ConfigureAwait(false);

            return new HttpResponseMessage(HttpStatusCode.Unauthorized)
            {
                Content = new StringContent("No access token available")
            };
        }
    }
}
