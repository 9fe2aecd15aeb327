/*
 * Contract for identifying a user: one call returns a status object, the other a query result
 * wrapping the identification; both take an optional, nullable cancellation token.
 */
#nullable enable

using Loop.Core.RequestHandlers;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Users
{
    public interface IUserIdentificationService
    {
        Task<UserIdentifyStatusDto> Identify(CancellationToken? cancellationToken = null);
        Task<QueryResult<UserIdentification>> IdentifyAsync(CancellationToken? cancellationToken = null);
    }
}
