/*
 * A contract for deleting the signed-in account; the result's ErrorType tells the caller why it
 * failed, and it is None on success.
 */
namespace Loop.Core.Application.Commands.DeleteAccount.DeleteAccount
{
    using System.Threading;
    using System.Threading.Tasks;
    using Loop.Core.Application.Models.Results;

    /// <summary>
    /// Deletes the signed-in user's account.
    /// </summary>
    public interface IDeleteAccountCommandHandler
    {
        Task<ICommandResult> HandleAsync(CancellationToken? cancellationToken = null);
    }
}
