using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;

namespace Loop.Core.Abstractions
{
    /// <summary>
    /// Loads an organisation's rostering data afresh.
    /// </summary>
    public interface IHealthRosterInitializer
    {
        Task InitializeAsync(Customer customer, CancellationToken? cancellationToken = null);
    }
}
