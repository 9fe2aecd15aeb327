/*
 * Adds two reads to the roster client: a generic OData pass-through and the customer details
 * lookup. GetODataAsync sends the query and service name to the "odata" route, takes the first
 * string in the response's responseObject, and deserialises that string with Json.NET into T.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Common.Enums;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.HealthRoster;
using Loop.Core.Roster.Dto.HealthRoster.OData;
using Newtonsoft.Json;


namespace Loop.Core.Http.Clients.Roster
{
    public partial class RosterApiClient : BaseApiClient, IRosterApiClient
    {
        private async Task<T> GetODataAsync<T>(string query, string service, CancellationToken cancellationToken = default)
        {
            var response = await GetAsync<ODataResponseObject>("odata", cancellationToken, new Dictionary<string, string>
            {
                {"query", query},
                {"service", service}
            }).ConfigureAwait(false);

            // A null response, a null list or an empty list all give default(T), for example null
            // for a class or 0 for int; any later strings are ignored.
            var responseObject = response?.responseObject?.FirstOrDefault();
            
            return responseObject != null
                ? JsonConvert.DeserializeObject<T>(responseObject)
                : default;
        }

        public async Task<CustomerDetails> GetCustomerDetails(CancellationToken cancellationToken = default)
        {
            var response = await GetAsync<CustomerDetailsResponse>("customerdetails", cancellationToken).ConfigureAwait(false);

            return response?.CustomerDetails?.FirstOrDefault();
        }
    }
}
