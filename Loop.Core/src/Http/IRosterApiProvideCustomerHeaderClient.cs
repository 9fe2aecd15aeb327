/*
 * Declares an asynchronous client contract for two roster lookups, each taking a customer code and
 * an optional, nullable cancellation token.
 */
namespace Loop.Core.Http
{
    using System.Threading;
    using System.Threading.Tasks;
    using Loop.Core.Roster.Dto.EmployeeAccess;

    public interface IRosterApiProvideCustomerHeaderClient : IBaseApiClient
    {
        Task<CloudStaffOptInDto> GetCloudStaffOptInMessages(string customerCode, CancellationToken? cancellationToken = null);

        Task<string> GetEmployeeAccessClientVersion(string customerCode, CancellationToken? cancellationToken = null);
    }
}
