/*
 * Fetches the HealthRosterSettings for a customer. Both refresh and the token have defaults, so it
 * can be called with the customer alone.
 */
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.HealthRoster;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface IHealthRosterSettingsService
    {
        Task<QueryResult<HealthRosterSettings>> GetHealthRosterSettingsAsync(Customer customer, bool refresh = false,
            CancellationToken? cancellationToken = null);
    }
}
