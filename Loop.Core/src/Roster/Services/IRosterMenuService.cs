/*
 * Declares the queries behind the roster menu: the menu itself and three customer flags for bank
 * person, availability recording and pay period confirmation.
 */
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Menu;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface IRosterMenuService
    {
        Task<RosterMenu> GetRosterMenuAsync(Customer customer, CancellationToken? cancellationToken = default);

        Task<bool> IsBankPersonAsync(Customer customer);

        /// <summary>
        /// Takes isBankPerson as an argument, so a caller needs IsBankPersonAsync's answer first.
        /// </summary>
        bool CanRecordAvailability(Customer customer, bool isBankPerson);

        Task<bool> IsPayPeriodConfirmationFunctionEnabled(Customer customer);
    }
}
