namespace Loop.Core.Application.Commands.DeleteAccount.CanDeleteAccount
{
    using System.Threading;
    using System.Threading.Tasks;
    using Loop.Core.Application.Models.Results;

    /// <summary>
    /// Asks the user to sign in again before the account may be deleted.
    /// </summary>
    public interface ICanDeleteAccountCommandHandler
    {
        Task<ICommandResult> HandleAsync(CancellationToken? cancellationToken = null);
    }
}
