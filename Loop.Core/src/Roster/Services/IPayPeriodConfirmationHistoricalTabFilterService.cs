/*
 * Reads, saves and clears the filter settings for the historical pay-period confirmation tab, and
 * also builds a default settings object synchronously.
 */
using Loop.Core.Customers;
using Loop.Core.Roster.Models.PayPeriodConfirmation;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface IPayPeriodConfirmationHistoricalTabFilterService
    {
        PayPeriodConfirmationHistoricalTabFilterSettings GetDefaultPayPeriodConfirmationHistoricalTabFilterSettings();
        Task<PayPeriodConfirmationHistoricalTabFilterSettings> GetPayPeriodConfirmationHistoricalTabFilterFilterSettingsAsync(Customer customer, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Save and clear take no Customer and no cancellation token, unlike the customer-specific
        /// read.
        /// </summary>
        Task SavePayPeriodConfirmationHistoricalTabFilterSettingsAsync(PayPeriodConfirmationHistoricalTabFilterSettings settings);
        Task ClearPayPeriodConfirmationHistoricalTabFilterSettingsAsync();
    }
}
