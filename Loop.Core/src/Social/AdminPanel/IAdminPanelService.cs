/*
 * Declares customer-scoped admin panel operations: searching users, adding and removing admins and
 * abuse report team members, blocking and unblocking users, and paging through pages and groups.
 * Every call takes the customer id first, and each command wraps a CommandResponse in a
 * CommandResult.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.AdminPanel
{
    public interface IAdminPanelService
    {
        /// <summary>
        /// Pages by skip only, with no take argument; term defaults to an empty string, and results
        /// come back as ProgressivelyLoaded.
        /// </summary>
        Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetUsers(int customerId,
            UserSearchOptions userSearchOptions, int skip = 0, string term = "",
            CancellationToken? cancellationToken = default);

        Task<CommandResult<CommandResponse>> RemoveAdmin(int customerId, int userId,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// The list variant adds several users in one call, and AddAdminList is the admin
        /// counterpart.
        /// </summary>
        Task<CommandResult<CommandResponse>> AddAbuseReportTeamMemberList(int customerId, IList<int> userIds,
            CancellationToken? cancellationToken = default);

        Task<CommandResult<CommandResponse>> AddAbuseReportTeamMember(int customerId, int userId,
            CancellationToken? cancellationToken = default);

        Task<CommandResult<CommandResponse>> RemoveAbuseReportTeamMember(int customerId, int userId,
            CancellationToken? cancellationToken = default);

        Task<CommandResult<CommandResponse>> BlockUser(int customerId, int userId,
            CancellationToken? cancellationToken = default);

        Task<CommandResult<CommandResponse>> UnblockUser(int customerId, int userId,
            CancellationToken? cancellationToken = default);

        Task<CommandResult<CommandResponse>> AddAdminList(int customerId, IList<int> userIds,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// Pages and groups page with skip and take, where take defaults to 20 and the search term
        /// defaults to an empty string.
        /// </summary>
        Task<QueryResult<UserPageSummaryCollection>> GetPagesForCustomerAsync(
            int customerId, int skip = 0, int take = 20, string searchTerm = "", CancellationToken? cancellationToken = default);

        Task<QueryResult<GroupSummaryCollection>> GetGroupsForCustomerAsync(
            int customerId, int skip = 0, int take = 20, string searchTerm = "", CancellationToken? cancellationToken = default);
    }
}
