/*
 * Base API client plus one async call that returns organizations as Customer models.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;

namespace Loop.Core.Http
{
    public interface IOrganizationsApiClient : IBaseApiClient
    {
        Task<IEnumerable<Customer>> GetOrganizations(CancellationToken? cancellationToken = null);
    }
}
