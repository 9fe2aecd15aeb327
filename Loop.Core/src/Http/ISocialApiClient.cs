using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Common.Enums;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Users;
using Loop.Core.Customers;

namespace Loop.Core.Http
{
    /// <summary>
    /// Contract for every call the client makes to the community network service. Most members take
    /// a nullable CancellationToken that defaults to null, so callers may leave it out. The
    /// exceptions are ResendVerificationEmail, LinkAccounts and UnLinkAccounts, which take a
    /// non-nullable token, and DeleteGroupAsync, GetMuteSettings, PostMuteSettings and
    /// DeletePageAsync, which take a nullable token with no default. Callers of those members must
    /// always pass a token argument, even if it is null.
    /// </summary>
    public interface ISocialApiClient : IBaseApiClient
    {
        /// <summary>
        ///     Gets Group post information to produce report.
        ///     the Id corresponds to post being report.
        /// </summary>
        /// <returns> </returns>
        Task<AbuseReportingDescriptionDto> GetGroupPostReportDescription(int groupPostId,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets comment information to produce report.
        ///     The id corresponds to comment being reported
        /// </summary>
        /// <returns> </returns>
        Task<AbuseReportingDescriptionDto> GetGroupPostCommentReportDescription(int groupPostCommentId,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets information for profile post report.
        ///     The id corresponds to post being reported
        /// </summary>
        /// <returns> </returns>
        Task<AbuseReportingDescriptionDto> GetProfilePostReportDescription(int profilePostId,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets information for comment report.
        ///     The id corresponds to comment being reported
        /// </summary>
        /// <returns> </returns>
        Task<AbuseReportingDescriptionDto> GetProfilePostCommentReportDescription(int profilePostCommentId,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets information for page post report.
        ///     The id corresponds to post being reported
        /// </summary>
        /// <returns> </returns>
        Task<AbuseReportingDescriptionDto> GetPagePostReportDescription(int pagePostId,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets information for comment report.
        ///     The id corresponds to comment being reported
        /// </summary>
        /// <returns> </returns>
        Task<AbuseReportingDescriptionDto> GetPagePostCommentReportDescription(int pagePostCommentId,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets information to produce report to user.
        ///     The id corresponds to user being reported.
        /// </summary>
        /// <returns> </returns>
        Task<AbuseReportingDescriptionDto> GetUserDescription(int abuserId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Allows the admin to retrieve a specified group post details.
        /// </summary>
        /// <param name="postId"> The post Id.</param>
        /// <returns>A Summary of <see cref="GroupPostDetailsDto" /> including comments and likes. </returns>
        Task<GroupPostDetailsDto> AdminGetGroupPostDetails(int postId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a collection of comments on a Group Post.
        /// </summary>
        /// <param name="postId">The post id to search for.</param>
        /// <param name="startFromCommentId">The comment Id to start the comment collection.</param>
        /// <param name="numberOfCommentsToTake">The number of comments to return.</param>
        /// <returns>Returns a list of Comments.</returns>
        Task<GroupPostCommentCollectionDto> AdminGetGroupPostComments(int postId, int startFromCommentId,
            int numberOfCommentsToTake, int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a collection of Users that like a post.
        /// </summary>
        /// <param name="postId">The post id.</param>
        /// <param name="skip">The number of likes to skip.</param>
        /// <param name="take">the number of likes to take.</param>
        /// <returns>Returns a list of Users that like that post.</returns>
        Task<ProgressivelyLoaded<UserProfileSummary>> AdminGetGroupPostLikesAsync(int postId, int skip, int take, int? customerId = default,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Allows the admin to change the state of a Group Post to archived.
        /// </summary>
        /// <param name="postId"> The post id.</param>
        Task AdminArchiveGroupPostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Allows the admin to change the state of a Group Post Comment to archived.
        /// </summary>
        /// <param name="commentId"> The comment id.</param>
        Task AdminArchiveGroupPostCommentAsync(int commentId, int? customerId = default, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets the group timeline specified by the group id and the number of posts to fetch.
        /// </summary>
        /// <param name="groupId">The id of the group to fetch</param>
        /// <param name="numberOfPostsToFetch">The number of posts to fetch.</param>
        /// <returns></returns>
        Task<GroupTimelineDto> AdminGetGroupTimeline(int groupId, int numberOfPostsToFetch, int? customerId = null,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a list of posts for a Group.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <param name="numberOfPostsToFetch">The number of posts to fetch.</param>
        /// <param name="startFromPostId">The post id to fetch from. Null for the the latest post.</param>
        /// <returns></returns>
        Task<GroupPostsCollectionDto> AdminGetGroupTimelinePosts(int groupId, int numberOfPostsToFetch, int? startFromPostId = null,
            int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a post on a group timeline by it's id if the post is actually in the group specified.
        /// </summary>
        Task<GroupPostDto> AdminGetGroupTimelinePost(int postId, int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets details of a Page post with a specified Id..
        /// </summary>
        /// <param name="postId">Post id to fetch.</param>
        /// <returns> </returns>
        Task<UserPagePostDetailsDto> AdminGetPagePostDetailsAsync(int postId, int? customerId = null, bool? moderatorMode = null,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a collection of comments on a Page Post.
        /// </summary>
        /// <param name="postId">The post id of the comments to fetch.</param>
        /// <param name="skip">The comment Id to start the comment collection.</param>
        /// <param name="take">The number of comments to return.</param>
        /// <returns>Returns a list of Comments.</returns>
        Task<UserPagePostCommentCollectionDto> AdminGetPagePostCommentsAsync(int postId, int skip, int take, int? customerId = null,
            bool? moderatorMode = null, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a collection of Users that like a post.
        /// </summary>
        /// <param name="postId">The post id.</param>
        /// <param name="skip">The number of likes to skip.</param>
        /// <param name="take">the number of likes to take.</param>
        /// <returns>Returns a list of Users that like that post.</returns>
        Task<ProgressivelyLoaded<UserProfileSummary>> AdminGetPagePostLikesAsync(int postId, int skip, int take, int? customerId = default,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Archives a specified Page Post.
        /// </summary>
        /// <param name="postId"></param>
        /// <returns></returns>
        Task AdminArchivePagePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Archives a specified Page Post Comment.
        /// </summary>
        /// <param name="commentId">The id of the comment to archive.</param>
        /// <returns></returns>
        Task AdminArchivePagePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a collection of Page Posts of the user's pages.
        /// </summary>
        /// <returns>A collection of Page Posts.</returns>
        Task<UserPageTimeline> AdminGetPageTimelineAsync(int pageId, int? customerId, int take = 0,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a collection of posts for a Page.
        ///     Posts from the newest to oldest.
        /// </summary>
        /// <param name="numberOfPostsToFetch">The number of posts to fetch.</param>
        /// <param name="startFromPostId">The id of the post to start fetching at, or null for latest.</param>
        /// <param name="pageId">The pageId.</param>
        /// <returns>A <see cref="Task<UserPagePostCollection>"/> with a list of posts.</returns>
        Task<UserPagePostCollection> AdminGetPageTimelinePostsAsync(int pageId, int? startFromPostId,
            int numberOfPostsToFetch, int? customerId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a Post of a Page.
        /// </summary>
        /// <param name="postId">The post Id.</param>
        /// <returns></returns>
        Task<UserPagePostDto> AdminGetPageTimelinePostAsync(int postId, int? customerId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Allows the admin to change the state of a Profile Post to archived.
        /// </summary>
        /// <param name="postId"> The post id.</param>
        Task AdminArchiveProfilePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Allows the admin to change the status of a Profile Post Comment to archived.
        /// </summary>
        /// <param name="commentId"> The comment id.</param>
        Task AdminArchiveProfilePostCommentAsync(int commentId, int? customerId = null,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets the details of specific profile post.
        /// </summary>
        /// <param name="postId">The post id of the comments to fetch.</param>
        /// <returns>Returns a list of Comments.</returns>
        Task<ProfilePostDetailsDto> AdminGetProfilePostDetailsAsync(int postId, int? customerId = null,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a collection of comments on a Profile Post.
        /// </summary>
        /// <param name="postId">The post id of the comments to fetch.</param>
        /// <param name="skip">The comment Id to start the comment collection.</param>
        /// <param name="take">The number of comments to return.</param>
        /// <returns>Returns a list of Comments.</returns>
        Task<ProfilePostCommentCollectionDto> AdminGetProfilePostCommentsAsync(int postId, int skip, int take,
            int? customerId = null,
            CancellationToken? cancellationToken = default);


        /// <summary>
        ///     Gets the profile feed specified by the group id and the number of posts to fetch.
        /// </summary>
        /// <param name="profileId">The id of the profile to fetch</param>
        /// <param name="numberOfPostsToFetch">The number of posts to fetch.</param>
        /// <returns></returns>
        Task<ProfileFeedTimelineDto> AdminGetProfileTimeline(int profileId, int numberOfPostsToFetch, int? customerId,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a list of posts for a Profile Feed.
        /// </summary>
        /// <param name="profileId">The id of the profile.</param>
        /// <param name="numberOfPostsToFetch">The number of posts to fetch.</param>
        /// <param name="oldestPostPostId">The post id to start the fetch.</param>
        /// <returns></returns>
        Task<ProfilePostsCollection> AdminGetProfileTimelinePosts(int profileId, int numberOfPostsToFetch, int? oldestPostPostId, int? customerId,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a post if it is on the current profile feed.
        /// </summary>
        /// <param name="postId">The id of the post to fetch.</param>
        /// <returns></returns>
        Task<ProfilePostDto> AdminGetProfileFeedPost(int postId, int? customerId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// There is no take parameter, so the page size is not chosen by the caller; only the
        /// offset is. Filtering options travel as string key/value pairs, which allows duplicate
        /// keys. The search term defaults to an empty string. The customer id is required, and
        /// unlike the nullable customer ids elsewhere, it cannot be left out.
        /// </summary>
        Task<ProgressivelyLoaded<UserProfileSummary>> AdminPanelGetUsers(int customerId, IList<KeyValuePair<string, string>> option,
            int skip = 0,
            string term = "", CancellationToken? cancellationToken = default);

        /// <summary>
        /// The page size defaults to 20 from offset 0, so a caller that passes nothing gets the
        /// first 20 pages of the given customer. An empty search term is sent when none is given.
        /// </summary>
        Task<UserPageSummaryCollection> AdminPanelGetPagesForCustomer(int customerId, int skip = 0,
            int take = 20, string searchTerm = "", CancellationToken? cancellationToken = default);

        /// <summary>
        /// Paging defaults match AdminPanelGetPagesForCustomer: skip 0, take 20, and an empty
        /// search term.
        /// </summary>
        Task<GroupSummaryCollection> AdminPanelGetGroupsForCustomer(int customerId, int skip = 0, int take = 20,
            string searchTerm = "", CancellationToken? cancellationToken = default);
        /// <summary>
        /// The customer id is a required int here, not the optional nullable id used by the
        /// moderation calls above. The block is therefore always scoped to one named customer.
        /// </summary>
        Task<CommandResponse> AdminBlockUser(int customerId, int userId, CancellationToken? cancellationToken = default);
        /// <summary>
        /// This reverses AdminBlockUser and takes the same required customer id and user id pair. A
        /// user blocked under one customer must be unblocked with that same customer id.
        /// </summary>
        Task<CommandResponse> AdminUnblockUser(int customerId, int userId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Add an existing user with admin rights to be a member of abuse-report-team.
        ///     Requires an admin to make the request.
        /// </summary>
        /// <param name="customerId">The (optional) customer id for this user.</param>
        /// <param name="userId">The user</param>
        Task<CommandResponse> AdminPanelAddAbuseReportTeamMemberList(int customerId, IList<int> userId, CancellationToken? cancellationToken = default);
        /// <summary>
        /// This is the single-user form of AdminPanelAddAbuseReportTeamMemberList. One
        /// CommandResponse covers one user, while the list form returns one response for the whole
        /// list.
        /// </summary>
        Task<CommandResponse> AdminPanelAddAbuseReportTeamMember(int customerId, int userId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Remove an existing user with admin rights from being a member of abuse-report-team.
        ///     Requires an admin to make the request.
        /// </summary>
        /// <param name="customerId">The (optional) customer id for this user.</param>
        /// <param name="userId">The user</param>
        Task<CommandResponse> AdminPanelRemoveAbuseReportTeamMember(int customerId, int userId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Add an existing user with admin rights to be a member of admin team.
        ///     Requires an admin to make the request.
        /// </summary>
        /// <param name="customerId">The (optional) customer id for this user.</param>
        /// <param name="userId">The user</param>
        Task<CommandResponse> AdminPanelAddAdmin(int customerId, int userId, CancellationToken? cancellationToken = default);
        /// <summary>
        /// This is the list form of AdminPanelAddAdmin. It returns a single CommandResponse for all
        /// of the given user ids, not one per user.
        /// </summary>
        Task<CommandResponse> AdminPanelAddAdminList(int customerId, IList<int> userIds, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Remove an existing user with admin rights from being a member of Admin-team.
        ///     Requires an admin to make the request.
        /// </summary>
        /// <param name="customerId">The (optional) customer id for this user.</param>
        /// <param name="userId">The user</param>
        Task<CommandResponse> AdminPanelRemoveAdmin(int customerId, int userId, CancellationToken? cancellationToken = default);


        /// <summary>
        ///     Gets a list of connections depending on the connection status specified, for the profile.
        /// </summary>
        /// <param name="status">The desired status for the connections to receive back.</param>
        /// <param name="pageNumber">The page number, to help the API skip a number</param>
        /// <param name="take">The number for the amount of results to return</param>
        /// <param name="startsWith">The text to filter by</param>
        /// <returns></returns>
        Task<List<ApiConnection>> GetConnectionsAsync(ConnectionStatus status, int pageNumber = 0, int take = 20,
            string startsWith = "", CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Removes a connection from a users Accepted list.
        /// </summary>
        /// <param name="profileId"> The profileId of the connection to remove</param>
        /// <returns></returns>
        Task RemoveConnectionAsync(int profileId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Changes a connections status.
        ///     The following are valid status updates:
        ///     Requested -> Accepted or Declined
        ///     <para />
        ///     Accepted -> Requested
        ///     <para />
        ///     Declined -> Accepted or Requested
        ///     <para />
        ///     For valid status updates, the connection information is returned.
        ///     Otherwise, null is returned.
        /// </summary>
        /// <param name="connectionId">The connection to have it's fields changed</param>
        /// <param name="newStatus">The new status</param>
        /// <returns><see cref="ConnectionDto"/> or null. </returns>
        Task<ApiConnection> UpdateConnectionStatusAsync(int connectionId, ConnectionStatus newStatus, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Search the connections service for profile's connections.
        /// </summary>
        /// <param name="startsWith">The text to filter by.</param>
        /// <param name="pageNumber">The page number, to help the API skip a number</param>
        /// <param name="take">The number of results to return</param>
        /// <returns>
        ///     A List of <see cref="ApiConnection" />
        /// </returns>
        Task<List<ApiConnection>> SearchConnectionsAsync(string startsWith, int pageNumber = 0, int take = 20, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a list of profiles connections.
        /// </summary>
        /// <param name="profileId"> The profile to find it's connections</param>
        /// <param name="pageNumber">The page number, to help the API skip a number</param>
        /// <param name="take">The number for the amount of results to return</param>
        /// <param name="startsWith">To search case insensitively the profile's connections's firstname and lastname</param>
        /// <returns>List of <see cref="ApiConnection" /> or empty list</returns>
        Task<List<ApiConnection>> GetProfileConnectionsAsync(int profileId, int pageNumber = 0, int take = 20, string startsWith = "", CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets all the profiles connections.
        /// </summary>
        /// <param name="profileId"> The profile to find it's connections</param>
        /// <param name="pageNumber">The page number, to help the API skip a number</param>
        /// <param name="take">The number for the amount of results to return</param>
        /// <param name="startsWith">To search case insensitively the profile's connections's firstname and lastname</param>
        /// <returns>List of <see cref="ApiConnection" /> or empty list</returns>
        Task<List<ApiConnection>> GetAllProfileConnectionsAsync(int profileId, int pageNumber = 0, int take = 20, string startsWith = "", CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Sends a friend request to the profile specified by the Id.
        /// </summary>
        /// <param name="profileId">The id of the profile to send the request to.</param>
        /// <returns></returns>
        Task AcceptConnection(int profileId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Sends a friend request to the profile specified by the Id.
        /// </summary>
        /// <param name="profileId">The id of the profile to send the request to.</param>
        /// <returns></returns>
        Task RejectConnection(int profileId, CancellationToken? cancellationToken = default);
        /// <summary>
        /// This takes no arguments besides the token and returns every customer the service gives
        /// back.
        /// </summary>
        Task<IEnumerable<Customer>> GetCustomersAsync(CancellationToken? cancellationToken = default);

        /// <summary>
        /// Allows the user to request another email verification email to be sent.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>I</returns>
        Task<SendVerificationEmailResponse> ResendVerificationEmail(CancellationToken cancellationToken);


        /// <summary>
        ///     Creates a new Profile Post on the users home feed.
        /// </summary>
        /// <param name="post">The post to create.</param>
        /// <returns></returns>
        Task<ApiPost> MakeProfilePostAsync(ApiPostUpdate post, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Unlike AddAttachmentToPostAsync with an AttachedImage, the profile-post variant reports
        /// its outcome as a bool, so callers can check whether the attachment was accepted.
        /// </summary>
        Task<bool> AddAttachmentToProfilePostAsync(int postId, AttachedImage image, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a collection of Users that like a post.
        /// </summary>
        /// <param name="postId">The post id.</param>
        /// <param name="skip">The number of likes to skip.</param>
        /// <param name="take">the number of likes to take.</param>
        /// <returns>Returns a list of Users that like that post.</returns>
        Task<ProgressivelyLoaded<UserProfileSummary>> GetProfilePostLikesAsync(int postId, int skip, int take, int? customerId = default,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Changes the profile post specified to an archived state.
        /// </summary>
        /// <param name="postId">The post's id to archive</param>
        /// <returns></returns>
        Task ArchiveProfilePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Changes the profile post comment specified to an archived state.
        /// </summary>
        /// <param name="commentId">The comment's id to archive</param>
        /// <returns></returns>
        Task ArchiveProfilePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets the details of specific profile post.
        /// </summary>
        /// <param name="postId">The post id of the comments to fetch.</param>
        /// <returns>Returns a list of Comments.</returns>
        Task<ProfilePostDetailsDto> GetProfilePostDetailsAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a collection of comments on a Profile Post.
        /// </summary>
        /// <param name="postId">The post id of the comments to fetch.</param>
        /// <param name="skip">The comment Id to start the comment collection.</param>
        /// <param name="take">The number of comments to return.</param>
        /// <returns>Returns a list of Comments.</returns>
        Task<ProfilePostCommentCollectionDto> GetProfilePostCommentsAsync(int postId, int skip, int take,
            int? customerId = null,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets the profile feed timeline of a specific profile.
        /// </summary>
        /// <param name="profileId">The id of the profile to fetch</param>
        /// <param name="numberOfPostsToFetch">The number of posts to fetch.</param>
        /// <returns>Returns a profile feed metadata together with a list of posts.</returns>
        Task<ProfileFeedTimelineDto> GetProfileTimeline(int profileId, int numberOfPostsToFetch, int? customerId,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a list of posts for a Profile Feed.
        /// </summary>
        /// <param name="profileId">The id of the profile.</param>
        /// <param name="numberOfPostsToFetch">The number of posts to fetch.</param>
        /// <param name="oldestPostPostId">The post id to start the fetch.</param>
        /// <returns>Returns a list of posts to a profile feed starting from a higher post id down to smaller post id.</returns>
        Task<ProfilePostsCollection> GetProfileTimelinePosts(int profileId, int numberOfPostsToFetch, int? oldestPostPostId, int? customerId,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a post if it is on the current profile feed.
        /// </summary>
        /// <param name="postId">The id of the post to fetch.</param>
        /// <returns>Returns a post if it is on the current profile feed.</returns>
        Task<ProfilePostDto> GetProfileFeedPost(int postId, int? customerId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a collection of posts for the users timeline, considering all posts from the users pages or groups where the user is a member or admin.
        /// </summary>
        /// <param name="numberOfPostsToFetch">The number of posts to fetch.</param>
        /// <param name="startFromPostId">The id of the post to start fetching at, or null for latest.</param>
        /// <param name="startFromPostTypeId"> The PostId of the root post, to get with preference from the list.</param>        
        /// <returns>A list of <see cref="FeedPostsCollection"/> .</returns>
        Task<FeedPostsCollection> GetTimelinePosts(int numberOfPostsToFetch, int? startFromPostId = null, int? startFromPostTypeId = null,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// This returns the whole timeline object for the first numberOfPostsToFetch posts. Later
        /// pages come from GetTimelinePosts, using a starting post id.
        /// </summary>
        Task<FeedTimelineDto> GetTimeline(int numberOfPostsToFetch, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a timeline post, either Page or Group post depending on the type.
        /// </summary>
        /// <param name="postType">The post type</param>
        /// <param name="postId">The post id</param>
        /// <returns>An interface for <see cref="GroupPostDto"/> or <see cref="UserPageTimeline"/></returns>
        Task<IFeedPost> GetFeedPost(int postType, int postId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Results are paged by skip and take with no defaults. They come back as a plain List, not
        /// the ProgressivelyLoaded wrapper used by the likes calls.
        /// </summary>
        Task<List<UserProfileSummary>> GetGroupMembers(int id, int skip, int take, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Acquires the group specified by the group Id.
        ///     Requires the user to be a member of that Group.
        /// </summary>
        /// <param name="groupId">The target group to find</param>
        /// <returns>
        ///     The target <see cref="ApiGroup"/>, or null if none has been found.
        /// </returns>
        Task<ApiGroup> GetGroup(int groupId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// The sort option has no default and must always be chosen. Paging uses skip and take.
        /// </summary>
        Task<List<PostedFile>> GetGroupFiles(int groupId, int skip, int take, SortOption sortOption,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// This is the image counterpart of GetGroupFiles, with the same required sort option and
        /// paging.
        /// </summary>
        Task<List<PostedImage>> GetGroupImages(int groupId, int skip, int take, SortOption sortOption,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Command the user specified by the user's Id to be a group admin.
        /// </summary>
        /// <param name="groupId">The target group</param>
        /// <param name="profileId">The target user to command</param>
        /// <returns>True on success, false otherwise.</returns>
        Task<bool> AddGroupAdminToGroupTaskAsync(int groupId, int profileId, CancellationToken? cancellationToken = default);


        /// <summary>
        ///     Command the user specified by the user's Id to be a group member.
        /// </summary>
        /// <param name="groupId">The target group</param>
        /// <param name="profileId">The target user to command</param>
        /// <returns>True on success, false otherwise.</returns>
        Task<bool> InviteUserToGroupTaskAsync(int groupId, int profileId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Admin invitations for a whole list come back as one bool. A false result does not say
        /// which ids were affected.
        /// </summary>
        Task<bool> InviteAdminsToGroupAsync(int groupId, IList<int> adminIds, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Member invitations for a whole list come back as one bool, just as with
        /// InviteAdminsToGroupAsync.
        /// </summary>
        Task<bool> InviteMembersToGroupAsync(int groupId, IList<int> userIds, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Removes the user specified by the profileId from the the group specified by the GroupId.
        /// </summary>
        /// <param name="groupId">The target group</param>
        /// <param name="memberId">The target user to command</param>
        /// <param name="adminShouldStayAsMember">Set to true to keep the user admin in the group after removing it from the admin list.</param>
        /// <returns>True on success, false otherwise.</returns>
        Task RemoveGroupMember(int groupId, int memberId, bool adminShouldStayAsMember = false,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Create a new comment on a group post.
        /// </summary>
        /// <param name="postId">The target post id to create the comment.</param>
        /// <param name="comment">The comment body to send.</param>
        /// <returns>An instance of <see cref="ApiComment"/> or null on failure.</returns>
        Task<ApiComment> PostComment(int postId, NewGroupPostCommentDto newCommentRequestDto, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Adds a "I like this" to the specified Group post.
        /// </summary>
        /// <param name="postId">The target post id to receive the like.</param>
        /// <returns></returns>
        Task LikeGroupPost(int postId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Removes a given logged in user's like from a group post.
        /// </summary>
        /// <param name="postId">The target post id to remove the like.</param>
        /// <returns></returns>
        Task UnlikeGroupPost(int postId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Adds a "I like this" to the specified Group post comment.
        /// </summary>
        /// <param name="commentId">The target Post comment id to receive the like.</param>
        /// <returns></returns>
        Task LikeGroupPostComment(int commentId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Removes a given logged in user's like from a group post comment.
        /// </summary>
        /// <param name="commentId">The target post comment id to remove the like.</param>
        /// <returns></returns>
        Task UnlikeGroupPostComment(int commentId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Creates a post to the group specified.
        /// </summary>
        /// <param name="groupId">The target group to create a post</param>
        /// <param name="post">The content of the post</param>
        /// <returns>
        ///     The post, or null if the operation was not successful or the user does not have permission.
        /// </returns>
        Task<ApiPost> MakeGroupPostAsync(ApiPostUpdate post, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Creates a comment to a post.
        /// </summary>
        /// <param name="postId">The targe post to comment</param>
        /// <param name="body">The comment</param>
        /// <returns>The comment, or null if the operation was not successful</returns>
        Task<ApiComment> MakeGroupCommentAsync(ApiCommentUpdate comment, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Changes the password of a group, and thus remonving all the group members.x
        /// </summary>
        /// <param name="groupId">The target group to Change</param>
        /// <param name="newPassword">The new password</param>
        Task ChangeGroupPassword(int groupId, string newPassword, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Changes the display name of the group
        /// </summary>
        /// <param name="groupId">The target group to change</param>
        /// <param name="newDisplayName">The new display name to change to</param>
        Task ChangeGroupDisplayName(int groupId, string newDisplayName, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Rejects a group invite and thus removes the user from the pending list. <p></p>
        ///     User must have been invited in order to have any effect.
        /// </summary>
        /// <param name="groupId">The target group to reject the invitation</param>
        Task RejectGroupInvite(int groupId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Accepts a group invite and thus moves the user from the pending list to the members list. <p></p>
        ///     User must have been invited in order to have any effect. <p></p>
        ///     Get the result object to receive the response for whether the current is already in the group, or has accepted
        ///     successfully.
        /// </summary>
        /// <param name="groupId">The target group join.</param>
        /// <returns>An instance <see cref="GroupUserAcceptedDto"/>.</returns>
        Task<GroupUserAcceptedDto> AcceptGroupInvite(int groupId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Removes the current user of the specified group.
        /// </summary>
        /// <param name="groupId">
        ///     The target group to remove
        /// </param>
        /// <returns></returns>
        Task LeaveGroup(int groupId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// The image is sent as a base64 string. The string that comes back is the service's
        /// response for the uploaded photo.
        /// </summary>
        Task<string> UploadGroupPhoto(int groupId, string base64Image, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Creates a new group with the specified name.
        /// </summary>
        /// <param name="groupName">The group name</param>
        /// <returns>
        ///     The new group information if the operation was successful or null if the operation was NOT successful.
        /// </returns>
        Task<ApiGroup> CreateNewGroup(CreateGroupDto createGroup, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Paging defaults to skip 0 and take 20. The search term matches on the start of the text,
        /// as the parameter name states.
        /// </summary>
        Task<List<ApiProfileSummary>> SearchAllUsers(string startsWith, int skip = 0, int take = 20,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets the members of the group that matches the filter.
        /// </summary>
        /// <remarks>
        ///     Requires the user to be a member of the group.
        /// </remarks>
        /// <param name="groupId">The target group</param>
        /// <param name="filter">The filter word or term</param>
        /// <param name="skip">The number of results to skip</param>
        /// <param name="take">The number of results to take</param>
        /// <returns>
        ///     A list of profile summaries matching the filter, and empty list otherwise.
        /// </returns>
        Task<List<ApiProfileSummary>> SearchGroupMembers(int groupId, string filter, int skip = 0, int take = 0,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// As with SearchGroupMembers, take defaults to 0, not the 20 used by most other list
        /// calls. Callers should pass an explicit take.
        /// </summary>
        Task<List<ApiProfileSummary>> SearchGroupAdmins(int groupId, string filter, int skip = 0, int take = 0,
            CancellationToken? cancellationToken = default);


        /// <summary>
        /// Because statuses is a params array, it has to be the last parameter, which puts the
        /// token ahead of it. A call that lists statuses positionally must therefore also fill
        /// skip, take, startsWith and the token first, or use named arguments. Passing null for the
        /// token is enough to reach the statuses.
        /// </summary>
        Task<List<ApiGroup>> GetGroups(int skip = 0, int take = 20, string startsWith = "",
            CancellationToken? cancellationToken = default, params GroupMembershipStatus[] statuses);
        /// <summary>
        /// The result is a nullable bool, so callers must handle three outcomes: true, false and
        /// null. They should not treat null as false unless that is intended. The password defaults
        /// to an empty string, so a call without one sends that empty value.
        /// </summary>
        Task<bool?> JoinGroup(int groupId, string password = "", CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Lists users that are not admin of the specified group.
        /// </summary>
        /// <param name="groupId">The target group</param>
        /// <param name="skip">The number of groups to skip (page)</param>
        /// <param name="take">The number of groups to take</param>
        /// <param name="filter">The filter to search with.</param>
        /// <returns>List of groups the user is part of</returns>
        Task<List<ApiProfileSummary>> GetGroupNonMembers(int groupId, int skip = 0, int take = 20,
            string filter = "", CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Lists users that are not admin of the specified group or committee.
        /// </summary>
        /// <remarks>
        ///     Requires the user to be a group admin.
        /// </remarks>
        /// <param name="groupId">The target group</param>
        /// <param name="skip">The number of groups to skip (page)</param>
        /// <param name="take">The number of groups to take</param>
        /// <param name="filter">The filter to search with.</param>
        /// <returns>List of groups the user is part of</returns>
        Task<List<ApiProfileSummary>> GetGroupNonAdmins(int groupId, int skip = 0, int take = 20, string filter = "",
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets the insights for the specified group, basically the Likes, Comments, number of followers and the
        ///     number of mentions for the specified time range.
        /// </summary>
        /// <param name="pageId"></param>
        /// <param name="range">The number of days of insights.</param>
        /// <returns>An enumerable wit 4 insights.</returns>
        Task<IEnumerable<Insight>> GetGroupInsights(int pageId, int range, CancellationToken? cancellationToken = default);
        /// <summary>
        /// A single group can map to several customer ids, so the result is a list.
        /// </summary>
        Task<IList<int>> GetCustomerIdsForGroupAsync(int groupId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Gets the members and admins of the specified group that matches the filter.
        /// </summary>
        /// <remarks>
        /// Requires the user to be a member of the group.
        /// </remarks>
        /// <param name="groupId">The target group</param>
        /// <param name="filter">The filter word or term</param>
        /// <param name="skip">The number of results to skip</param>
        /// <param name="take">The number of results to take</param>
        /// <returns>
        /// A list of profile summaries matching the filter, and empty list otherwise.
        /// </returns>
        Task<List<ApiProfileSummary>> SearchGroupMembersAndAdmins(int groupId, string filter, int skip = 0, int take = 0,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Adds the specified Image to a specified Post.
        /// </summary>
        /// <param name="postId">The Post Id.</param>
        /// <param name="image">The image to attach to the post.</param>
        /// <returns></returns>
        Task AddAttachmentToPostAsync(int postId, AttachedImage image, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Adds the specified Image to a specified Post.
        /// </summary>
        /// <param name="commentId">The Post Id.</param>
        /// <param name="image">The image to attach to the post.</param>
        /// <returns></returns>
        Task AddAttachmentToCommentAsync(int commentId, AttachedImage image, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a comment (either for a group or a page) by its id.
        /// </summary>
        /// <param name="commentId">The comment id.</param>
        /// <returns>An instance <see cref="GroupPostCommentDto"/> or null (if not found).</returns>
        Task<GroupPostCommentDto> GetComment(int commentId, int customerId, bool moderatorMode, CancellationToken? cancellationToken = default);

        /// <summary>
        /// The token has no default here, so every caller must pass one explicitly. Null is allowed
        /// because the parameter is nullable.
        /// </summary>
        Task DeleteGroupAsync(int groupId, CancellationToken? cancellationToken);

        /// <summary>
        ///     Gets the details of a group post including comments and likes.
        /// </summary>
        /// <param name="postId">The post id.</param>
        /// <returns>
        ///     A Summary of <see cref="GroupPostDetailsDto" />
        /// </returns>
        Task<GroupPostDetailsDto> GetGroupPostDetails(int postId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a collection of comments on a Group Post.
        /// </summary>
        /// <param name="postId">The post id to search for.</param>
        /// <param name="startFromCommentId">The comment id to start the comment collection.</param>
        /// <param name="numberOfCommentsToTake">The number of comments to return.</param>
        /// <param name="customerId"></param>
        /// <param name="moderatorMode"></param>
        /// <returns>
        ///     Returns a list of <see cref="GroupPostCommentDto" />
        /// </returns>
        Task<GroupPostCommentCollectionDto> GetGroupPostComments(int postId, int startFromCommentId,
            int numberOfCommentsToTake, int customerId, bool moderatorMode,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// This follows the same skip and take paging as the other likes calls. The customer id is
        /// optional and defaults to null.
        /// </summary>
        Task<ProgressivelyLoaded<UserProfileSummary>> GetGroupPostLikesAsync(int postId, int skip, int take, int? customerId = default,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Changes the group post specified to an archived state.
        /// </summary>
        /// <param name="postId">The post's id to archive</param>
        /// <returns></returns>
        Task ArchiveGroupPostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Changes the group post comment specified to an archived state.
        /// </summary>
        /// <param name="commentId">The comment's id to archive</param>
        /// <returns></returns>
        Task ArchiveGroupPostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Toggle the comment property of a Group post.
        /// </summary>
        /// <remarks>All Admins/Members can toggle commenting for a group post. Posting to the current user's own timeline is an exception, in this case only the post author can toggle. </remarks>
        /// <param name="groupToggleCommentingDto">Needs the post id and whether to turn commenting off/on.</param>
        /// <returns></returns>
        Task ToggleGroupPostCommentingAsync(ToggleCommentingDto postToggleCommentingDto,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets the group timeline specified by the group id and the number of posts to fetch.
        /// </summary>
        /// <param name="groupId">The id of the group to fetch</param>
        /// <param name="numberOfPostsToFetch">The number of posts to fetch.</param>
        /// <returns></returns>
        Task<GroupTimelineDto> GetGroupTimeline(int groupId, int numberOfPostsToFetch, int? customerId = null,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a list of posts for a Group.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <param name="numberOfPostsToFetch">The number of posts to fetch.</param>
        /// <param name="startFromPostId">The post id to fetch from. Null for the the latest post.</param>
        /// <returns>
        ///     Returns the list of Posts and some properties of the group.
        /// </returns>
        Task<GroupPostsCollectionDto> GetGroupTimelinePosts(int groupId, int numberOfPostsToFetch, int? startFromPostId = null,
            int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a post on a group timeline by it's id if the post is actually in the group specified.
        /// </summary>
        Task<GroupPostDto> GetGroupTimelinePost(int postId, int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        /// The token here is a non-nullable CancellationToken, so null cannot be passed. Callers
        /// without a token can pass CancellationToken.None.
        /// </summary>
        Task<LinkAccountsResponseDto> LinkAccounts(LinkAccountsDto linkAccountsDto, CancellationToken cancellationToken);

        /// <summary>
        /// This is the counterpart of LinkAccounts and also requires a non-nullable token.
        /// CancellationToken.None stands in when there is nothing to cancel.
        /// </summary>
        Task<UnLinkAccountsResponseDto> UnLinkAccounts(UnLinkAccountsDto unLinkAccountsDto, CancellationToken cancellationToken);

        /// <summary>
        /// The token has no default and must be passed, though null is allowed. The settings are
        /// read for a single group id.
        /// </summary>
        Task<MuteSettings> GetMuteSettings(int groupId, CancellationToken? cancellationToken);

        /// <summary>
        /// The settings object is sent and a MuteSettings object is returned. The token has no
        /// default and must be passed.
        /// </summary>
        Task<MuteSettings> PostMuteSettings(MuteSettings muteSettings, CancellationToken? cancellationToken);

        /// <summary>
        ///     Specifies the number of posts the user wish to receive from the specified time.
        /// </summary>
        /// <param name="numberOfPostsToFetch"></param>
        /// <param name="startFromPostId"></param>
        /// <param name="pageId"></param>
        /// <returns>
        ///     An instance of <see cref="UserPageTimeline" />.
        /// </returns>
        /// <remarks>Page must had been joined by current user for him to see posts.</remarks>
        Task<UserPageTimeline> GetPageTimelineAsync(int pageId, int? customerId, int take = 0,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a collection of posts for a Page.
        /// </summary>
        /// <param name="numberOfPostsToFetch">The number of posts to fetch.</param>
        /// <param name="startFromPostId">The id of the post to start fetching at, or null for latest.</param>
        /// <param name="pageId">The pageId.</param>
        /// <returns>An instance of <see cref="UserPagePostCollection" />with a list of posts.</returns>
        Task<UserPagePostCollection> GetPageTimelinePostsAsync(int pageId, int? startFromPostId,
            int numberOfPostsToFetch, int? customerId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a Post of a Page.
        /// </summary>
        /// <param name="postId">The post Id.</param>
        /// <returns>An instance of <see cref="UserPagePostDto"/> or null if not found.</returns>
        Task<UserPagePostDto> GetPageTimelinePostAsync(int postId, int? customerId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// The category defaults to PageCategory.Default. Skip and take have no defaults and must
        /// be passed.
        /// </summary>
        Task<UserPageSummaryCollection> GetOwnedPages(int skip, int take, PageCategory category = PageCategory.Default,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// Paging and category rules are the same as in GetOwnedPages.
        /// </summary>
        Task<UserPageSummaryCollection> GetLikedPages(int skip, int take, PageCategory category = PageCategory.Default,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// The created page comes back as a timeline summary, not as the request type.
        /// </summary>
        Task<UserPageTimelineSummary> CreatePage(CreatePageDto createPageDto, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Creates a new post for a given page.
        /// </summary>
        /// <remarks>
        ///     Can support attaching a lot of things from postImages, PostVideos, PostFiles and PostLocations
        /// </remarks>
        /// <param name="pageId">The id of the page that will publish the post.</param>
        /// <param name="newUserPagePostDto">The details of the post to create, except the pageId.</param>
        /// <returns>The Id of the post created.</returns>
        Task<int> PublishPost(int pageId, NewUserPagePostDto newUserPagePostDto,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// Paging and category rules are the same as in GetOwnedPages.
        /// </summary>
        Task<UserPageSummaryCollection> GetSuggestedPages(int skip, int take, PageCategory category = PageCategory.Default,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// This call has no skip or take, so paging of the result is left to PageSearchResult. The
        /// category defaults to PageCategory.Default.
        /// </summary>
        Task<PageSearchResult> SearchPages(string searchTerm, PageCategory category = PageCategory.Default,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// This is the pair of UnLikePage and takes the same page id.
        /// </summary>
        Task LikePage(int pageId, CancellationToken? cancellationToken = default);
        /// <summary>
        /// This reverses LikePage for the same page id.
        /// </summary>
        Task UnLikePage(int pageId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a thread that includes all the admins of the specified page with.
        /// </summary>
        /// <param name="pageId">The page id.</param>
        /// <returns>An instance of <see cref="NewThreadCreationDto"/> or null if not success.</returns>
        Task<NewThreadCreationDto> GetPageAdminsThread(int pageId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// The outcome of the edit is reported as a bool, not by throwing.
        /// </summary>
        Task<bool> EditPage(EditPageDto editPageDto, CancellationToken? cancellationToken = default);

        /// <summary>
        /// This is the pair of UnlikePagePost.
        /// </summary>
        Task LikePagePost(int postId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// This reverses LikePagePost.
        /// </summary>
        Task UnlikePagePost(int postId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Posts a comment to a post of a specified page.
        /// </summary>
        /// <param name="pageId">The page id.</param>
        /// <param name="postId">The post id.</param>
        /// <param name="comment">A string comment.</param>
        /// <returns>An instance of <see cref="UserPagePostCommentDto"/>.</returns>
        Task<UserPagePostCommentDto> PostComment(int postId, NewUserPagePostCommentDto newUserPagePostCommentDto, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Settings are read for one page id.
        /// </summary>
        Task<PageSettings> GetPageSettings(int pageId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Admins come back as summaries in a single call with no paging.
        /// </summary>
        Task<IEnumerable<UserProfileSummary>> GetPageAdmins(int pageId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// This archives the page itself, not one of its posts. Archiving posts goes through
        /// ArchivePostAsync.
        /// </summary>
        Task ArchivePage(int pageId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a list of users that likes the specified Page, but doesn't include follow-only.
        /// </summary>
        /// <param name="pageId">The page Id.</param>
        /// <param name="skip">The user to start from.</param>
        /// <param name="take">The number of users to fetch.</param>
        /// <param name="startWith">The user names which the user to fetch should start with.</param>
        /// <returns>A list of <see cref="UserProfileSummary"/>.</returns>
        Task<ProgressivelyLoaded<UserProfileSummary>> GetWhoLikedPage(int pageId, int skip, int take, string startWith = "",
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// This is the pair of UnlikePagePostComment and takes a comment id, not a post id.
        /// </summary>
        Task LikePagePostComment(int commentId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// This reverses LikePagePostComment.
        /// </summary>
        Task UnlikePagePostComment(int commentId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// This stops suggestions for the given page id.
        /// </summary>
        Task IgnorePageSuggestions(int pageId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// The sort option is required and paging uses skip and take, just as with GetGroupImages.
        /// </summary>
        Task<List<PostedImage>> GetPageImages(int pageId, int skip, int take, SortOption sortOption,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// The sort option is required and paging uses skip and take, just as with GetGroupFiles.
        /// </summary>
        Task<List<PostedFile>> GetPageFiles(int pageId, int skip, int take, SortOption sortOption,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// Range works as in GetGroupInsights: the number of days the insights cover.
        /// </summary>
        Task<IEnumerable<Insight>> GetPageInsights(int pageId, int range,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// This overloads AddAttachmentToPostAsync and is told apart from the AttachedImage version
        /// only by the image's static type. This one returns bool, while the other returns a plain
        /// Task, so swapping the image type also changes what the caller gets back. A null literal
        /// passed as the image matches both overloads and does not compile without a cast.
        /// </summary>
        Task<bool> AddAttachmentToPostAsync(int postId, PostImage image, CancellationToken? cancellationToken = default);

        /// <summary>
        /// This is the PostImage counterpart of the AttachedImage overload of
        /// AddAttachmentToCommentAsync. The same rules apply: the image type picks the overload,
        /// this one returns a bool and the other does not, and a bare null is ambiguous.
        /// </summary>
        Task<bool> AddAttachmentToCommentAsync(int commentId, PostImage image, CancellationToken? cancellationToken = default);

        /// <summary>
        /// As with DeleteGroupAsync, the token must always be passed explicitly, although null is
        /// accepted.
        /// </summary>
        Task DeletePageAsync(int pageId, CancellationToken? cancellationToken);

        /// <summary>
        ///     Gets details of a Page post with a specified Id..
        /// </summary>
        /// <param name="postId">Post id to fetch.</param>
        /// <returns></returns>
        Task<UserPagePostDetailsDto> GetPostDetailsAsync(int postId, int? customerId = null, bool? moderatorMode = null,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a collection of comments on a Post.
        /// </summary>
        /// <param name="postId">The post id of the comments to fetch.</param>
        /// <param name="skip">The comment Id to start the comment collection.</param>
        /// <param name="take">The number of comments to return.</param>
        /// <returns>Returns a list of Comments.</returns>
        Task<UserPagePostCommentCollectionDto> GetPostCommentsAsync(int postId, int skip, int take, int? customerId = null,
            bool? moderatorMode = null, CancellationToken? cancellationToken = default);

        /// <summary>
        /// This is the page-post likes call. Unlike GetGroupPostLikesAsync and
        /// GetProfilePostLikesAsync, its name has no Page prefix, but the paging and optional
        /// customer id are the same.
        /// </summary>
        Task<ProgressivelyLoaded<UserProfileSummary>> GetPostLikesAsync(int postId, int skip, int take, int? customerId = default,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// This archives a page post. Group and profile posts have their own archive calls.
        /// </summary>
        Task ArchivePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        /// This archives a page post comment by comment id, with an optional customer id.
        /// </summary>
        Task ArchivePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = default);

        /// <summary>
        /// The new body replaces the old one as a single string.
        /// </summary>
        Task EditPostAsync(int postId, string body, CancellationToken? cancellationToken = default);

        /// <summary>
        /// The first parameter is named postId even though the method returns comment likes. Unlike
        /// GetPostLikesAsync, there is no customer id.
        /// </summary>
        Task<ProgressivelyLoaded<UserProfileSummary>> GetPostCommentLikesAsync(int postId, int skip, int take,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// This is the page-post counterpart of ToggleGroupPostCommentingAsync and uses the same
        /// ToggleCommentingDto.
        /// </summary>
        Task TogglePagePostCommentingAsync(ToggleCommentingDto toggleCommentingDto,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// This is searched across the types given in searchTypes, and returns summaries with no
        /// paging.
        /// </summary>
        Task<List<ApiSearchSummary>> QuickSearch(string query, LuceneSearchableType searchTypes,
            CancellationToken? cancellationToken = default);
        /// <summary>
        /// No arguments are needed besides the token, so the links returned are decided by the
        /// service.
        /// </summary>
        Task<List<CustomersUsefulLinksDto>> GetUsefulLinksAsync(CancellationToken? cancellationToken = default);
        /// <summary>
        /// This takes no user id, so it identifies the caller only.
        /// </summary>
        Task<UserIdentification> GetIdentification(CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets a collection of profiles based on a list of email addresses.
        ///     Checks across all of the Organisation's customers.
        /// </summary>
        /// <param name="emailAddresses"> An array of strings containing emailaddresses.</param>
        /// <returns>An IEnumerable collection of <see cref="ApiUserProfileDto" />.</returns>
        Task<IEnumerable<UserProfileDto>> GetProfilesByEmailsAsync(List<string> emailAddresses, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets the information visible to other profile users for the specified user.
        /// </summary>
        /// <param name="userId"> The user's id.</param>
        /// <param name="cancellationToken"></param>
        /// <returns> </returns>
        Task<UserProfileDto> GetUserProfile(int userId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Updates the description of the profile user's.
        /// </summary>
        Task UpdateDescription(string description, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Updates the information visible to other profile users for the specified user.
        /// </summary>
        /// <param name="userProfileDto"> The <see cref="ApiUserProfileDto" /> containing new information.</param>
        /// <param name="cancellationToken"></param>
        Task<UserProfileUpdateResultDto> UpdateProfile(UserProfileDto userProfileDto,
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Allows the user to block another profile.
        /// </summary>
        /// <param name="profileId"> The profile's id.</param>
        /// <param name="cancellationToken">The cancellation token</param>
        Task BlockProfile(int profileId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Send a connection request to the given profile id.
        /// </summary>
        /// <param name="profileId">The target profile id to send the request.</param>
        /// <returns><see cref="ConnectionStatusResponse" /></returns>
        Task<ApiConnectionResponse> AddNewConnection(int profileId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets the list of blocked profile.
        /// </summary>
        /// <param name="skip"> The number of connections to pass.</param>
        /// <param name="take"> The number of connections to fetch.</param>
        /// <param name="startsWith">The specified string to search for in the profile's first name and last name.</param>
        /// <returns></returns>
        Task<List<ApiProfileSummary>> GetBlockedProfiles(int skip = 0, int take = 20, string startsWith = "",
            CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Changes to a user profile's visibility.
        /// </summary>
        /// <param name="isVisible">The new visibility for the profile.</param>
        /// <param name="cancellationToken">The cancellation token to use with the request.</param>
        /// <returns>
        ///     Returns whether the profile was successfully changed.
        /// </returns>
        Task<bool> UpdateProfileVisibility(bool isVisible, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Checks whether or not the profile of the profile-user is visible to others.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>"true" when the profile is visible to others, "false" otherwise.</returns>
        Task<bool> IsProfileVisible(CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Allows the user to unblock another profile.
        /// </summary>
        /// <param name="profileId"> The profile's id.</param>
        /// <param name="cancellationToken">the cancellation token</param>
        Task UnblockUser(int profileId, CancellationToken? cancellationToken = default);

        /// <summary>
        ///     Gets the gallery of a profile user, which are the profile's profile picture and cover photo.
        /// </summary>
        /// <param name="profileId"> The profile's id.</param>
        /// <param name="skip">The number to skip.</param>
        /// <param name="take">The number to take.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        Task<List<string>> GetGallery(int profileId, int skip = 0, int take = 20,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// This takes no profile id, so it can only delete the caller's own profile.
        /// </summary>
        Task DeleteOwnProfile(CancellationToken? cancellationToken = default);

        /// <summary>
        /// This is the unscoped suggestion search. The search term comes first, followed by skip
        /// and take, which have no defaults and must always be supplied.
        /// </summary>
        Task<UsersSuggestionDto> SuggestAllUsers(string searchTerm, int skip, int take,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// Summaries come back for the ids given. A caller should not assume the results follow the
        /// input order or that every id is present.
        /// </summary>
        Task<IEnumerable<UserProfileSummary>> GetUserProfiles(IEnumerable<int> userIds, CancellationToken? cancellationToken = default);

        /// <summary>
        /// This overload scopes the suggestions to the given customer ids. It differs from the
        /// page-id and plain overloads only by the type of its first parameter, so that type must
        /// stay distinct from int and string.
        /// </summary>
        Task<UsersSuggestionDto> SuggestAllUsers(IEnumerable<int> customerIds, string searchTerm, int skip, int take,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// This overload takes an int page id first, while the overload at 1083 takes a string
        /// search term first. A call whose first argument is an int always binds here. Reordering
        /// the arguments of a call silently moves it to the other overload, or makes it fail to
        /// compile.
        /// </summary>
        Task<UsersSuggestionDto> SuggestAllUsers(int pageId, string searchTerm, int skip, int take,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// Allows the user to accept the terms And conditions and the privacy policy.
        /// </summary>
        /// <param name="acceptRequestDto"></param>
        /// <returns></returns>
        Task AcceptTermsAndPrivacy(AcceptTermsAndPrivacyRequestDto acceptTermsAndPrivacyRequestDto, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Suggest recipients for Mailbox-to-Mailbox messaging system.
        /// </summary>
        /// <param name="searchTerm"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<RecipientSuggestionDto> SuggestRecipients(string searchTerm, int skip, int take,
            CancellationToken? cancellationToken = default);
    }
}
