/*
 * Fetches the signed-in user's roster profile, customer details and postings through a query
 * handler that can serve local or remote data. The user-details lookup uses the user-details cache
 * policy and, on success, records the person id in the shared user context. The postings query
 * reuses that lookup rather than calling the API itself. Customer details go through the handler's
 * remote path. The injected mapper shapes the API results before they are returned.
 */
using Loop.Core.Customers;
using Loop.Core.Abstractions;
using Loop.Core.Data.Cache;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Users;
using Loop.Core.Users;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;

namespace Loop.Core.Roster.Services.Implementations
{
    using Loop.Core.Utilities;
    public class UserRosterService : IUserRosterService
    {
        private readonly IQueryHandler _queryHandler;
        private readonly ICachePolicyProvider _cacheRequestProvider;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly IUserRosterMapper _userRosterMapper;
        private readonly IUserContext _userContext;

        private IEmployeeAccessClientService _employeeAccessClientService;

        private const string MinimumEacUserDetailsHealthrosterVersion = "11.4.4006.4";

        public UserRosterService(
            IQueryHandler queryHandler,
            ICachePolicyProvider cacheRequestProvider,
            IRosterApiClient rosterApiClient,
            IUserRosterMapper userRosterMapper,
            IUserContext userContext,
            IEmployeeAccessClientService employeeAccessClientService)
        {
            _queryHandler = queryHandler;
            _cacheRequestProvider = cacheRequestProvider;
            _rosterApiClient = rosterApiClient;
            _userRosterMapper = userRosterMapper;
            _userContext = userContext;
            _employeeAccessClientService = employeeAccessClientService;
        }

        public async Task<QueryResult<RosterUserDetails>> GetUserDetailsAsync(bool refresh, Customer customer, DateTime from, DateTime to, CancellationToken? cancellationToken = default)
        {
            // With refresh the handler is asked for remote data, otherwise for local data, under
            // the user-details cache policy.
            var response = await _queryHandler.HandleAsync(
                async () =>
                {
                    // A null token becomes CancellationToken.None through GetValueOrDefault.
                    var apiResult = await _rosterApiClient.GetUserDetailsOData(cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                    // GetActualResult is called only on a non-null API result; otherwise the
                    // mapper receives null.
                    return _userRosterMapper.MapUserDetails(apiResult?.GetActualResult());
                },
                _cacheRequestProvider.HealthRosterUserDetails(),
                refresh ? DataSource.Remote : DataSource.Local
            );

            // The person id is stored only for a successful result with data. A failed or empty
            // lookup leaves any earlier value in the user context.
            if (response?.IsSuccess == true)
            {
                if (response?.Data != null)
                {
                    _userContext.HealthRosterPersonId = response.Data.PersonId;
                }
            }

            return response;
        }

        public async Task<QueryResult<RosterUserDetails>> GetUserDetailsAsync(bool refresh, Customer customer, CancellationToken? cancellationToken = default)
        {
            // MinValue and MaxValue give the widest possible date range.
            var from = DateTime.MinValue;
            var to = DateTime.MaxValue;
            return await GetUserDetailsAsync(refresh, customer, from, to, cancellationToken);
        }

        public async Task<QueryResult<RosterUserCustomerDetails>> GetUserCustomerDetailsAsync(Customer customer, CancellationToken? cancellationToken = default)
        {
            // Uses the handler's remote-only path, and no cache policy is passed here.
            return await _queryHandler.HandleRemoteQueryAsync(
                async () =>
                {
                    var apiResult = await _rosterApiClient.GetCustomerDetails(cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                    return _userRosterMapper.MapUserCustomerDetails(apiResult);
                }
            );
        }

        public async Task<QueryResult<IEnumerable<PersonPostingPerUnit>>> GetPostingsAsync(bool refresh, Customer customer, CancellationToken? cancellationToken = default)
        {
            // Goes through the user-details lookup, so without refresh the postings come from
            // locally held details. The person id is also updated as a side effect.
            var response = await GetUserDetailsAsync(refresh, customer, cancellationToken).ConfigureAwait(false);

            if (response.IsSuccess && response.Data != null)
            {
                // Flattens each person posting's per-unit postings and keeps one entry per
                // PostingId. If the private section or the postings list is missing, the result
                // data is null rather than empty.
                var postings = response.Data?.PrivateSection?.PersonPostings?
                    .SelectMany(x => x.PostingsPerUnit)
                    .DistinctBy(x => x.PostingId);

                return _queryHandler.FromResult(postings);
            }
            else
            {
                // Carries the failed or empty user-details response over into the postings result
                // type.
                return _queryHandler.FromResult<RosterUserDetails, IEnumerable<PersonPostingPerUnit>>(response);
            }
        }
    }
}
