/*
 * Declares one asynchronous lookup that yields a UserProfileSummary and takes an optional,
 * nullable cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Users;

namespace Loop.Core.Social.MainMenu
{
    public interface IAdminInfoProvider
    {
        Task<UserProfileSummary> ProvideAsync(CancellationToken? cancellationToken = null);
    }
}
