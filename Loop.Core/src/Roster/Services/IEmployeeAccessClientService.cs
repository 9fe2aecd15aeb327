/*
 * Checks a customer against a minimum version string, and asynchronously whether the employee
 * access client is available.
 */
using System.Threading.Tasks;
using Loop.Core.Customers;

namespace Loop.Core.Roster.Services
{
    public interface IEmployeeAccessClientService
    {
        bool CheckMinimumHealthRosterVersion(Customer customer, string minimumVersionNumber);

        Task<bool> IsEmployeeAccessClientAvailableForCustomerHeaderClient(string customerCode, string minimumHealthRosterVersion);
    }
}
