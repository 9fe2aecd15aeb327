/*
 * Fetches the user's identification from the social API through the query handler and, when the
 * query succeeds, stores it in the user context. Identify condenses the outcome into flags for
 * success, a blocked user and a deleted account, while IdentifyAsync returns the query result
 * itself to the caller. Both methods make the same remote call and write the same data, and differ
 * in what they return and in how they treat null data.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;

namespace Loop.Core.Users
{
    public class UserIdentificationService : IUserIdentificationService
    {
        /// <summary>
        /// A blocked user is detected only by an exact match of this text among the query's error
        /// strings.
        /// </summary>
        private const string UserBlockedErrorMessage = "User is blocked";
        private readonly IUserContext _userContext;
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;

        public UserIdentificationService(
            IUserContext userContext,
            ISocialApiClient socialApiClient,
            IQueryHandler queryHandler)
        {
            _userContext = userContext;
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
        }

        public async Task<UserIdentifyStatusDto> Identify(CancellationToken? cancellationToken = default(CancellationToken?))
        {
            QueryResult<UserIdentification> userIdentification = await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetIdentification(cancellationToken)).ConfigureAwait(false);

            bool isBlocked = false;
            bool isDeleted = false;

            if (userIdentification.Errors.Any())
            {
                // Blocked is read from the errors whether or not the query succeeded, so a failed
                // query can still report a blocked user.
                isBlocked = userIdentification.Errors.Contains(UserBlockedErrorMessage);

            }

            bool success = userIdentification.IsSuccess;
            if (success)
            {
                // Success also requires the context to accept the data, and
                // AcceptIdentificationAsync returns false for null Data, so a successful query
                // with no data reports failure. In that case IsDeleted stays false.
                success = await _userContext.AcceptIdentificationAsync(userIdentification.Data).ConfigureAwait(false);
                isDeleted = userIdentification.Data?.IsDeleted ?? false;
            }

            return new UserIdentifyStatusDto { Success = success, IsBlocked = isBlocked, IsDeleted = isDeleted };
        }

        public async Task<QueryResult<UserIdentification>> IdentifyAsync(CancellationToken? cancellationToken = default(CancellationToken?))
        {
            QueryResult<UserIdentification> userIdentification = await _queryHandler
                .HandleRemoteQueryAsync(() => _socialApiClient.GetIdentification(cancellationToken))
                .ConfigureAwait(false);

            // The result of AcceptIdentificationAsync is ignored here, so a successful query with
            // null Data is still returned as a success.
            if (userIdentification?.IsSuccess ?? false)
            {
                await _userContext.AcceptIdentificationAsync(userIdentification.Data).ConfigureAwait(false);
            }

            return userIdentification;
        }
    }
}
