/*
 * Declares the group operations: listing and grouping groups, invites, member and admin queries,
 * joining, leaving, posting, liking, commenting, files, images, insights, password changes and
 * deletion. Results are wrapped in QueryResult or CommandResult, but the split doesn't strictly
 * follow reads versus writes. GetGroupDetailsAsync returns a CommandResult, while JoinGroup and
 * the invite methods return QueryResult. Every method takes an optional nullable cancellation
 * token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Common.Enums;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Social.Posts;
using Loop.Core.Users;


namespace Loop.Core.Social.Groups
{
    public interface IGroupService
    {
        Task<QueryResult<IList<GroupsGroup>>> GetGroupedGroupsAsync(CancellationToken? cancellationToken = null);

        /// <summary>
        /// status is an array, so one call can ask for several membership states. Paging uses skip
        /// and take, which default to 0 and 20.
        /// </summary>
        Task<QueryResult<List<ApiGroup>>> GetGroupsAsync(GroupMembershipStatus[] status ,int skip = 0, int take = 20, 
            string startsWith = "",
            CancellationToken? cancellationToken = null);

        Task<CommandResult<GroupUserAcceptedDto>> AcceptGroupInviteAsync(int groupId, CancellationToken? cancellationToken = null);

        Task<CommandResult> RejectGroupInviteAsync(int groupId, CancellationToken? cancellationToken = null);

        Task<CommandResult> LeaveGroupAsync(int groupId, CancellationToken? cancellationToken = null);

        Task<QueryResult<ApiGroup>> GetLatestGroupInviteAsync(CancellationToken? cancellationToken = null);

        Task<QueryResult<List<ApiGroup>>> GetLatestGroupInvitesAsync(CancellationToken? cancellationToken = null);

        /// <summary>
        /// GetAllGroupMembersAsync returns UserProfileSummary items, while the search, admin and
        /// non-member queries return ApiProfileSummary.
        /// </summary>
        Task<QueryResult<List<UserProfileSummary>>> GetAllGroupMembersAsync(int groupId,
            int skip = 0, int take = 20,
            CancellationToken? cancellationToken = null);

        Task<QueryResult<List<ApiProfileSummary>>> SearchAllGroupMembersAsync(int groupId, string searchTerm = "",
         int skip = 0, int take = 20,CancellationToken? cancellationToken = null);

        Task<QueryResult<List<ApiProfileSummary>>> GetGroupAdminsAsync(int groupId, int skip = 0,
            int take = 20, CancellationToken? cancellationToken = null);

        Task<QueryResult<List<ApiProfileSummary>>> SearchGroupAdminsAsync(int groupId, string searchTerm = "",
            int skip = 0, int take = 20, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Takes both the group and the member to remove; adminShouldStayAsMember defaults to
        /// false.
        /// </summary>
        Task<CommandResult> RemoveMemberFromGroupAsync(int groupId, int memberId, bool adminShouldStayAsMember = false,
            CancellationToken? cancellationToken = null);

        Task<CommandResult<ApiGroup>> GetGroupDetailsAsync(int groupId,
            CancellationToken? cancellationToken = null);
        
        /// <summary>
        /// The result holds a nullable bool, so callers must handle null as well as true and false.
        /// password defaults to an empty string.
        /// </summary>
        Task<QueryResult<bool?>> JoinGroup(int groupId, string password = "", 
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Like and unlike take only a post id, with no group id.
        /// </summary>
        Task<CommandResult> LikeGroupPost(int postId, CancellationToken? cancellationToken = null);

        Task<CommandResult> UnlikeGroupPost(int postId, CancellationToken? cancellationToken = null);
        Task<QueryResult<ApiGroup>> GetGroup(int groupId, CancellationToken? cancellationToken = null);

        Task<QueryResult<IEnumerable<Insight>>> GetGroupInsightsAsync(int pageId, InsightsTimeRange range,
            CancellationToken? cancellationToken = null);

        Task<CommandResult<IFeedPost>> MakeGroupPostAsync(CreatePost post,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// File and image queries need an explicit skip, take and sort option, with no defaults,
        /// unlike the member queries.
        /// </summary>
        Task<QueryResult<List<PostedFile>>> GetGroupFilesAsync(int groupId, int skip, int take,
            SortOption sortOption, CancellationToken? cancellationToken = null);

        Task<QueryResult<List<PostedImage>>> GetGroupImagesAsync(int groupId, int skip, int take,
            SortOption sortOption, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Requires customerId and moderatorMode explicitly and returns a GroupPostCommentDto in
        /// the query result.
        /// </summary>
        Task<QueryResult<GroupPostCommentDto>> PostCommentAsync(int postId, int customerId, bool moderatorMode,
            NewGroupPostCommentDto newCommentRequestDto, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Admin and member invites are separate calls that take lists of ids, and each returns
        /// only a bool in the query result.
        /// </summary>
        Task<QueryResult<bool>> InviteAdminsToGroupAsync(int groupId, IList<int> adminIds, CancellationToken? cancellationToken = null);

        Task<QueryResult<bool>> InviteMembersToGroupAsync(int groupId, IList<int> userIds, CancellationToken? cancellationToken = null);

        /// <summary>
        /// A group can map to several customer ids, which come back as a list.
        /// </summary>
        Task<QueryResult<IList<int>>> GetCustomerIdsForGroupAsync(int groupId, CancellationToken? cancellationToken = null);

        /// <summary>
        /// The non-member and non-admin lookups narrow results by a filter string, where the search
        /// methods name it searchTerm; both default to empty.
        /// </summary>
        Task<QueryResult<List<ApiProfileSummary>>> GetGroupNonMembersAsync(int groupId,
            int skip = 0, int take = 20, string filter = "", CancellationToken? cancellationToken = null);
        
        Task<QueryResult<List<ApiProfileSummary>>> GetGroupNonAdminsAsync(int groupId,
            int skip = 0, int take = 20, string filter = "", CancellationToken? cancellationToken = null);

        Task<CommandResult> DeleteGroupAsync(int groupId, CancellationToken? cancellationToken = null);

        Task<CommandResult> UpdateGroupPasswordAsync(int groupId, string password,
            CancellationToken? cancellationToken = null);
    }
}
