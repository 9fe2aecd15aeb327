/*
 * Stores a customer selection synchronously and reads the selected customer codes back
 * asynchronously as a list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Core.Customers
{
    public interface ICustomerContext
    {
        Task<List<string>> GetSelectedCustomerCodes();
        void SetSelectedCustomers(IEnumerable<Customer> customers);
    }
}
