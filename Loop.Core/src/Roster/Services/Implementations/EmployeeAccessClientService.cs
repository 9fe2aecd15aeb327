/*
 * Decides whether the employee access client is usable by checking a version string against a
 * minimum version using System.Version. One path fetches the customer's version remotely through
 * the query handler, and the other reads HealthRosterVersion from a Customer it is given. Both
 * paths end in the same private comparison, which treats any unparseable version as not available.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;

namespace Loop.Core.Roster.Services.Implementations
{
    public class EmployeeAccessClientService : IEmployeeAccessClientService
    {
        private readonly IQueryHandler _queryHandler;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly IRosterApiProvideCustomerHeaderClient _rosterApiProvideCustomerHeaderClient;

        public EmployeeAccessClientService(IQueryHandler queryHandler,
            IRosterApiClient rosterApiClient,
            IRosterApiProvideCustomerHeaderClient rosterApiProvideCustomerHeaderClient)
        {
            _queryHandler = queryHandler;
            _rosterApiClient = rosterApiClient;
            _rosterApiProvideCustomerHeaderClient = rosterApiProvideCustomerHeaderClient;
        }

        /// <summary>
        /// Fails closed: a failed query or an empty version string returns false before any
        /// comparison is made, and no cancellation token is passed down.
        /// </summary>
        public async Task<bool> IsEmployeeAccessClientAvailableForCustomerHeaderClient(string customerCode, string minimumHealthRosterVersion)
        {
            var result = await GetEmployeeAccessClientVersion(customerCode);
            if (!(result.IsSuccess && !String.IsNullOrEmpty(result.Data)))
            {
                return false;
            }

            return CheckMinimumHealthRosterVersion(result.Data, minimumHealthRosterVersion);
        }

        public bool CheckMinimumHealthRosterVersion(Customer customer, string minimumVersionNumber)
        {
            return CheckMinimumHealthRosterVersion(customer.HealthRosterVersion, minimumVersionNumber);
        }

        /// <summary>
        /// Version.TryParse needs two to four numeric parts, so a bare "5" on either side gives
        /// false.
        /// </summary>
        private bool CheckMinimumHealthRosterVersion(string versionText, string minimumVersionNumber)
        {
            if (!Version.TryParse(versionText, out var healthRosterVersion))
            {
                return false;
            }

            if (!Version.TryParse(minimumVersionNumber, out var minimumVersion))
            {
                return false;
            }

            // Equal versions pass. Missing parts count as lower than zero, so "12.3.1" meets a
            // minimum of "12.3", but "12.3" does not meet "12.3.0".
            return healthRosterVersion.CompareTo(minimumVersion) >= 0;
        }

        private async Task<QueryResult<string>> GetEmployeeAccessClientVersion(string customerCode,
            CancellationToken? cancellationToken = default)
        {
            // A missing token becomes CancellationToken.None, which is what the only caller
            // supplies.
            return await _queryHandler.HandleRemoteQueryAsync(async () => await _rosterApiProvideCustomerHeaderClient.GetEmployeeAccessClientVersion(customerCode, cancellationToken ?? default).ConfigureAwait(false)).ConfigureAwait(false);
        }
    }
}
