/*
 * Declares user roster queries for a customer. They return user details, customer-specific user
 * details and postings per unit, each wrapped in a QueryResult.
 */
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Users;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface IUserRosterService
    {
        /// <summary>
        /// Ranged overload; the next one drops from and to, and both take refresh first.
        /// </summary>
        Task<QueryResult<RosterUserDetails>> GetUserDetailsAsync(bool refresh, Customer customer, DateTime from, DateTime to, CancellationToken? cancellationToken = default);

        Task<QueryResult<RosterUserDetails>> GetUserDetailsAsync(bool refresh, Customer customer, CancellationToken? cancellationToken = default);

        Task<QueryResult<RosterUserCustomerDetails>> GetUserCustomerDetailsAsync(Customer customer, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Postings also take the refresh flag, while the customer details query does not.
        /// </summary>
        Task<QueryResult<IEnumerable<PersonPostingPerUnit>>> GetPostingsAsync(bool refresh, Customer customer, CancellationToken? cancellationToken = default);
    }
}
