using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.LinkAccounts
{
    /// <summary>
    /// Links or unlinks another customer account, using its customer code and that account's login.
    /// </summary>
    public interface ILinkAccountsService
    {
        /// <returns>
        /// Returns <see cref="LinkAccountsResponseDto"/>.
        /// Data will be NULL if HttpStatusCode.OK was NOT in response.
        /// LinkedAccounts will be NULL if HttpStatusCode.OK was NOT in response.
        /// </returns>
        Task<CommandResult<LinkAccountsResponseDto>> LinkAccountsAsync(string customerCode, string username,
            string password, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Uses the same credentials as linking, to confirm ownership of the account being
        /// unlinked.
        /// </summary>
        Task<CommandResult<UnLinkAccountsResponseDto>> UnLinkAccountsAsync(string customerCode, string username,
            string password, CancellationToken? cancellationToken = null);
    }
}
