/*
 * Declares unit preference filter settings: a synchronous default, an async load for a customer,
 * and save and clear calls that take no customer.
 */
using Loop.Core.Customers;
using Loop.Core.Roster.Models.BankDuties.UnitPreferences;

using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface IUnitPreferenceFilterService
    {
        UnitPreferenceFilterSettings GetDefaultUnitPreferenceFilterSettings();

        Task<UnitPreferenceFilterSettings> GetUnitPreferenceFilterSettingsAsync(Customer customer, CancellationToken? cancellationToken = default);

        Task SaveUnitPreferenceFilterSettingsAsync(UnitPreferenceFilterSettings settings);

        Task ClearUnitPreferenceFilterSettingsAsync();
    }
}
