/*
 * Provides admin-panel operations for a customer: blocking and unblocking users, managing
 * abuse-report team members and admins, and listing users, pages and groups. Every public method
 * passes a lambda wrapping one ISocialApiClient call to a handler: the command handler for
 * changes, the query handler for reads. The handler invokes the call itself and its result wrapper
 * goes straight back to the caller. The service keeps no state beyond its three injected
 * collaborators. GetUsers is the only method that does work before delegating: it flattens its
 * search options object into name/value pairs through GetValues.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.AdminPanel
{
    public class AdminPanelService : IAdminPanelService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;

        public AdminPanelService(ISocialApiClient socialApiClient, IQueryHandler queryHandler, ICommandHandler commandHandler)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
        }

        public async Task<CommandResult<CommandResponse>> BlockUser(int customerId, int userId,
            CancellationToken? cancellationToken = null)
        {
            // A lambda is passed instead of an already started task, so the handler decides when
            // the request starts. The CommandResult the handler produces is returned unchanged.
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                    _socialApiClient.AdminBlockUser(customerId, userId, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult<CommandResponse>> UnblockUser(int customerId, int userId,
            CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                    _socialApiClient.AdminUnblockUser(customerId, userId, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult<CommandResponse>> AddAbuseReportTeamMember(int customerId, int userId,
            CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                    _socialApiClient.AdminPanelAddAbuseReportTeamMember(customerId, userId, cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// The whole userIds list goes to the API in a single request, not as one call per user.
        /// </summary>
        public async Task<CommandResult<CommandResponse>> AddAbuseReportTeamMemberList(int customerId,
            IList<int> userIds, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                    _socialApiClient.AdminPanelAddAbuseReportTeamMemberList(customerId, userIds, cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// skip and term default to 0 and an empty string, and both are forwarded to the API
        /// unchanged.
        /// </summary>
        public async Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetUsers(int customerId,
            UserSearchOptions userSearchOptions, int skip = 0, string term = "",
            CancellationToken? cancellationToken = null)
        {
            // The options are flattened before the lambda is built, so the reflection runs once
            // here and the lambda only captures the finished list. For example, an options object
            // with properties A = true and B = 3 gives the pairs ("A", "True") and ("B", "3").
            var options = new List<KeyValuePair<string, string>>(GetValues(userSearchOptions));

            return await _queryHandler.HandleRemoteQueryAsync(() =>
                    _socialApiClient.AdminPanelGetUsers(customerId, options, skip, term, cancellationToken))
                .ConfigureAwait(false);
        }

        public async Task<CommandResult<CommandResponse>> RemoveAbuseReportTeamMember(int customerId, int userId,
            CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                _socialApiClient.AdminPanelRemoveAbuseReportTeamMember(customerId, userId, cancellationToken));
        }

        public async Task<CommandResult<CommandResponse>> RemoveAdmin(int customerId, int userId,
            CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                    _socialApiClient.AdminPanelRemoveAdmin(customerId, userId, cancellationToken))
                .ConfigureAwait(false);
        }

        public async Task<CommandResult<CommandResponse>> AddAdminList(int customerId, IList<int> userIds,
            CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                    _socialApiClient.AdminPanelAddAdminList(customerId, userIds, cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// take defaults to 20, and skip, take and searchTerm are forwarded unchanged, so paging
        /// and filtering are left to the API.
        /// </summary>
        public async Task<QueryResult<UserPageSummaryCollection>> GetPagesForCustomerAsync(int customerId,
            int skip = 0, int take = 20, string searchTerm = "", CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
                _socialApiClient.AdminPanelGetPagesForCustomer(customerId, skip, take, searchTerm, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<QueryResult<GroupSummaryCollection>> GetGroupsForCustomerAsync(int customerId,
            int skip = 0, int take = 20, string searchTerm = "", CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
                _socialApiClient.AdminPanelGetGroupsForCustomer(customerId, skip, take, searchTerm,
                    cancellationToken)).ConfigureAwait(false);
        }


        /// <summary>
        /// Reads every public property of obj's runtime type into a dictionary keyed by property
        /// name, turning each value into text with ToString. Because ToString is called on each
        /// value directly, every property of the options object must be non-null when this runs.
        /// </summary>
        private IDictionary<string, string> GetValues(object obj)
        {
            return obj.GetType()
                .GetProperties()
                .ToDictionary(p => p.Name,
                    p => p.GetValue(obj).ToString());
        }
    }
}
