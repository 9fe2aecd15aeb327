/*
 * Initializes app features asynchronously, optionally for a given customer, and returns a bool.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;

namespace Loop.Core.Features
{
    public interface IAppFeatureService
    {
        Task<bool> InitializeAsync(Customer customer = null, CancellationToken? cancellationToken = null);
    }
}
