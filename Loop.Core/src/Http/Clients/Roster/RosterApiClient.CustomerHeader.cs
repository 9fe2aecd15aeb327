using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Newtonsoft.Json;

namespace Loop.Core.Http.Clients.Roster
{
    /// <summary>
    /// Calls for one customer that the caller names: the customer codes header carries that code
    /// instead of the selected customers (this client is registered without the CustomerCodeHandler).
    /// </summary>
    public partial class RosterApiClient : IRosterApiProvideCustomerHeaderClient
    {
        /// <summary>
        /// The customer's HealthRoster version from its customer details; null when there are none.
        /// </summary>
        public async Task<string> GetEmployeeAccessClientVersion(string customerCode, CancellationToken? cancellationToken = null)
        {
            var response = await GetForCustomerAsync<CustomerDetailsResponse>("customerdetails", customerCode, cancellationToken).ConfigureAwait(false);
            return response?.CustomerDetails?.FirstOrDefault()?.HealthRosterVersion;
        }

        public Task<CloudStaffOptInDto> GetCloudStaffOptInMessages(string customerCode, CancellationToken? cancellationToken = null)
            => GetForCustomerAsync<CloudStaffOptInDto>("cloudstaff/optinmessages", customerCode, cancellationToken);

        private async Task<T> GetForCustomerAsync<T>(string path, string customerCode, CancellationToken? cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, path))
            {
                request.Headers.TryAddWithoutValidation("customerCodes", JsonConvert.SerializeObject(new[] { customerCode }));
                return await ProcessRequest<T>(request, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
