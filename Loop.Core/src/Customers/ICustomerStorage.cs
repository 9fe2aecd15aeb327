/*
 * Persists customers asynchronously, from either Customer models or UserCustomerDetailDto records.
 * It also stores and reads a selected customer and can clear everything.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Users;

namespace Loop.Core.Customers
{
    public interface ICustomerStorage
    {
        Task<IEnumerable<Customer>> GetCustomersAsync();
        Task SaveCustomersAsync(IEnumerable<Customer> customers);
        Task SaveCustomersAsync(IEnumerable<UserCustomerDetailDto> customers);
        Task SetSelectedCustomerAsync(Customer customer);
        Task<Customer> GetSelectedCustomerAsync();
        Task ClearAsync();
    }
}
