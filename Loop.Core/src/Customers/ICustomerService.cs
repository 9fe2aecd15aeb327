/*
 * Fetches the user's customers and the unconnected customers, and reads the selected customer. A
 * customer can be selected by code, or an updated customer object can be stored and selected. Only
 * the two fetch calls accept cancellation tokens.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Customers
{
    public interface ICustomerService
    {
        Task<IEnumerable<Customer>> GetUserCustomersAsync(CancellationToken? cancellationToken = null);
        Task<IEnumerable<Customer>> GetUnConnectedCustomersAsync(CancellationToken? cancellationToken = null);
        Task<Customer> GetSelectedCustomerAsync();
        Task<Customer> SelectCustomerAsync(string customerCode);
        Task UpdateAndSelectCustomerAsync(Customer customer);
    }
}
