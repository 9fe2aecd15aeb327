/*
 * Loads a customer's default or saved bank duty filter settings, saves settings and clears them;
 * save and clear take no customer or token.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.BankDuties;

namespace Loop.Core.Roster.Services
{
    public interface IBankDutiesFilterService
    {
        Task<BankDutyFilterSettings> GetDefaultSettingsAsync(Customer customer, CancellationToken? cancellationToken = null);

        Task<BankDutyFilterSettings> GetFilterSettingsAsync(Customer customer, CancellationToken? cancellationToken = null);

        Task SaveFilterSettingsAsync(BankDutyFilterSettings settings);

        Task ClearFilterSettingsAsync();
    }
}
