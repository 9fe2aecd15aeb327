/*
 * Deletes the account with one DELETE call through the social API client and returns each failure
 * as a command result rather than throwing it. The connectivity check runs first, so no request is
 * made while offline. After that, the HTTP status or the exception type chooses the error type.
 * Cancellation is the one failure that still propagates.
 */
namespace Loop.Core.Application.Commands.DeleteAccount.DeleteAccount
{
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using Loop.Core.Abstractions;
    using Loop.Core.Application.Models.Results;
    using Loop.Core.Exceptions;
    using Loop.Core.Http;

    /// <summary>
    /// Asks the social API to delete the signed-in user's account. A failure carries the kind of
    /// error, so the screen can show the matching layout.
    /// </summary>
    public class DeleteAccountCommandHandler : IDeleteAccountCommandHandler
    {
        private const string DeleteAccountPath = "Users/DeleteAccount";

        private readonly ISocialApiClient _socialApiClient;
        private readonly IConnectivityService _connectivityService;

        public DeleteAccountCommandHandler(ISocialApiClient socialApiClient, IConnectivityService connectivityService)
        {
            _socialApiClient = socialApiClient;
            _connectivityService = connectivityService;
        }

        public async Task<ICommandResult> HandleAsync(CancellationToken? cancellationToken = null)
        {
            // While offline it returns a Network failure with no message before any request is
            // sent.
            if (!_connectivityService.IsInternetAvailable)
            {
                return CommandResult.Fail(null, ResultErrorType.Network);
            }

            try
            {
                // The call counts as a success when it completes without an exception.
                await _socialApiClient.DeleteAsync(DeleteAccountPath, cancellationToken).ConfigureAwait(false);
                return CommandResult.Ok();
            }
            catch (RestApiException ex) when (ex.HttpStatusCode == HttpStatusCode.Unauthorized || ex.HttpStatusCode == HttpStatusCode.Forbidden)
            {
                // 401 and 403 both map to AccessDenied and carry the response body as the error.
                return CommandResult.Fail(ex.Content, ResultErrorType.AccessDenied);
            }
            catch (RestApiException ex) when (ex.HttpStatusCode == HttpStatusCode.NotFound)
            {
                return CommandResult.Fail(ex.Content, ResultErrorType.NotFound);
            }
            catch (RestApiException ex)
            {
                // The filtered catches must come before this one; any other status becomes a
                // general Exception failure.
                return CommandResult.Fail(ex.Content, ResultErrorType.Exception);
            }
            catch (HttpRequestException ex)
            {
                // Transport failures count as Network, the same as the offline case.
                return CommandResult.Fail(ex.Message, ResultErrorType.Network);
            }
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                // The filter leaves out cancellation, so it reaches the caller instead of becoming
                // a failed result.
                return CommandResult.Fail(ex.Message, ResultErrorType.Exception);
            }
        }
    }
}
