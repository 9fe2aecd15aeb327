namespace Loop.Core.Application.Commands.DeleteAccount.CanDeleteAccount
{
    using System.Threading;
    using System.Threading.Tasks;
    using Loop.Core.Application.Models.Results;
    using Loop.Core.Authentication;

    /// <summary>
    /// Signs the user in once more, with a new session and without replacing the stored tokens;
    /// only a successful sign-in allows the deletion.
    /// </summary>
    public class CanDeleteAccountCommandHandler : ICanDeleteAccountCommandHandler
    {
        private readonly IAuthenticationService _authenticationService;

        public CanDeleteAccountCommandHandler(IAuthenticationService authenticationService)
        {
            _authenticationService = authenticationService;
        }

        public async Task<ICommandResult> HandleAsync(CancellationToken? cancellationToken = null)
        {
            var result = await _authenticationService.LoginAsync(forceNewSession: true, cancellationToken: cancellationToken, storeAuthentication: false)
                .ConfigureAwait(false);

            return result.IsError
                ? CommandResult.Fail(result.Error, ResultErrorType.AccessDenied)
                : CommandResult.Ok();
        }
    }
}
